/*
 * Checks world tiles, vehicles, attacks, coins, audio, effects and achievements. Most tests either
 * start the main scene or load a small scene built in a Host callback, then step frames. Count
 * counts the direct children of a component's transform that are named as clones of a prefab.
 * Sound returns the AudioManager's AudioSource, whose lastPlayed field shows which clip played
 * last and is cleared to null before some checks. The tile-fitting, number-compression and
 * coin-pickup theories call their methods directly with fixed inputs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    static int Count(Component parent, string prefab)
    {
        // Cast<Transform> walks only immediate children, and the name must be exactly the prefab
        // name plus "(Clone)".
        return parent.transform.Cast<Transform>().Count(t => t.name == prefab + "(Clone)");
    }

    static AudioSource Sound()
    {
        return AudioManager.Instance.GetComponent<AudioSource>();
    }

    [Fact]
    public void WorldOfTheCharacterFillsAroundThePlayerAndRunsVehicles()
    {
        Game.Reset();
        Game.PlayedBefore();
        Game.StartMain();
        GameController gc = Object.FindObjectOfType<GameController>();
        VehicleManager vm = Object.FindObjectOfType<VehicleManager>();
        // The default character starts in the city world with 25 tiles and the start tile at (0,
        // 0).
        Assert.False(gc.fantasyWorld.gameObject.activeSelf);
        Assert.Equal(25, gc.cityWorld.tiles.Count);
        Assert.True(gc.cityWorld.tiles[new TileLocation(0, 0)].isStartTile);
        // Moving the player 40 units along x and running one frame grows the city to 35 tiles.
        gc.GetComponentInChildren<PlayerController>().transform.position = new Vector3(40f, 0f, 0f);
        Host.Step();
        Assert.Equal(35, gc.cityWorld.tiles.Count);

        SaveData.CurrentCharacter = "knight";
        // With the knight chosen, a new game from the title uses the fantasy world, again with 25
        // tiles, and 8 cars.
        Game.Do("click MenuManager.ReturnToTitle", "click StartScreen.StartGame");
        Assert.False(gc.cityWorld.gameObject.activeSelf);
        Assert.Equal(25, gc.fantasyWorld.tiles.Count);
        Assert.Equal(8, Count(vm, "car"));
        // Threat level 2 brings two police vehicles, and a police vehicle is nearer the origin one
        // frame later.
        GameData.threatLevel = 2;
        Host.Step();
        Transform police = vm.transform.Cast<Transform>().First(t => t.name == "police(Clone)");
        float distance = police.position.magnitude;
        Host.Step();
        Assert.Equal(2, Count(vm, "police"));
        Assert.True(police.position.magnitude < distance);
        Color red = gc.fantasyWorld.red.color, blue = gc.fantasyWorld.blue.color;
        // The fantasy red and blue mirror each other: red's blue part equals blue's red part and
        // the reverse, with red's blue above zero.
        Assert.True(red.b > 0f && red.b == blue.r && red.r == blue.b);

        Transform car = vm.transform.Cast<Transform>().First(t => t.name == "car(Clone)");
        // The old car is destroyed, so Unity's == reports it as null, and 8 new cars take its
        // place.
        Game.Do("click MenuManager.RestartGame", "wait 0.1");
        Assert.True(car == null && Count(vm, "car") == 8);
        Assert.Equal(0, Count(vm, "pumpkin"));
        // The death character gets 8 pumpkins and no cars or police.
        SaveData.CurrentCharacter = "death";
        Game.Do("click MenuManager.RestartGame", "wait 0.1");
        Assert.Equal(0, Count(vm, "car") + Count(vm, "police"));
        Assert.Equal(8, Count(vm, "pumpkin"));
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Theory]
    [InlineData(false, 1, -1, -1, -1, true, true)]
    [InlineData(false, 0, 0, -1, -1, false, false)]
    [InlineData(true, -1, -1, -1, -1, false, false)]
    [InlineData(false, -1, -1, 4, 5, true, false)]
    [InlineData(false, -1, 0, 5, 4, false, true)]
    public void TileFitsEachSideAndFantasySwapsFourAndFive(bool start, int n, int s, int e, int w, bool city, bool fantasy)
    {
        Game.Reset();
        // The tile's roads are north 1, south 0, east 4 and west 5. A -1 side makes no demand, as
        // the first row shows, and north 0 fails against 1. Asking for a start tile fails for this
        // tile. East 4 and west 5 fit the city manager, but the fantasy manager only accepts them
        // when given as 5 and 4.
        TileData tile = new TileData { northRoads = 1, southRoads = 0, eastRoads = 4, westRoads = 5 };
        Assert.Equal(city, new GameObject().AddComponent<WorldManager>().TileFits(start, n, s, e, w, tile));
        Assert.Equal(fantasy, new GameObject().AddComponent<FantasyWorldManager>().TileFits(start, n, s, e, w, tile));
    }

    [Theory]
    [InlineData(750, "750")]
    [InlineData(2000, "2K")]
    [InlineData(50000000, "50M")]
    [InlineData(1000000000, "1B")]
    public void ToCompressedShortensByThousands(long value, string text)
    {
        // 750 stays as written; 2000 gives 2K, 50,000,000 gives 50M and 1,000,000,000 gives 1B.
        Assert.Equal(text, Utility.ToCompressed(value));
    }

    [Theory]
    [InlineData(7.9f, 50f, false, 1)]
    [InlineData(7.9f, 0f, true, 2)]
    [InlineData(8.1f, 0f, false, 0)]
    public void CoinPaysWithinEightUnitsIgnoringHeight(float x, float height, bool doubler, int coins)
    {
        Game.Reset();
        Game.StartMain();
        GameData.CoinDoubler = doubler;
        Coin coin = new GameObject("Coin").AddComponent<Coin>();
        // Height is ignored: 7.9 along x at height 50 still pays, while 8.1 at ground level does
        // not. The doubler turns one coin into two.
        coin.transform.position = new Vector3(x, height, 0f);
        // Cleared so the sound check sees only what this pickup played.
        Sound().lastPlayed = null;
        Assert.Equal(coins > 0, coin.IsCollected(Vector3.zero));
        Assert.Equal(coins, SaveData.Coins);
        Assert.Equal(coins > 0 ? AudioManager.Instance.coinSound : null, Sound().lastPlayed);
    }

    [Fact]
    public void AttacksPlacePooledParticlesWithTheirSounds()
    {
        Game.Reset();
        Game.PlayedBefore();
        Game.StartMain();
        FXManager fx = FXManager.Instance;
        GameObject fire = Host.CreatePrefab("DemonFire", go =>
        {
            DemonFire d = go.AddComponent<DemonFire>();
            d.mainCube = new GameObject("Cube");
            d.smallCubes = new[] { new GameObject("Small") };
            // The prefab holds a main cube and one small cube as children, and it is set to
            // destroy itself on landing.
            d.mainCube.transform.parent = d.smallCubes[0].transform.parent = go.transform;
            d.destroyOnLanding = true;
        });
        CharacterAttackParitcleManager attack = null;
        Host.LoadScene("Monster", () =>
        {
            attack = new GameObject("Monster").AddComponent<CharacterAttackParitcleManager>();
            // Each emitter sits at x equal to its index and at y 10. It is set by reflection, so
            // each name must match a public field exactly.
            string[] emitters = { "leftEmmiter", "rightEmmiter", "tailEmmiter", "mouthEmmiter", "demonEmmiter" };
            for (int i = 0; i < emitters.Length; i++)
            {
                GameObject e = new GameObject(emitters[i]);
                e.transform.position = new Vector3(i, 10f, 0f);
                typeof(CharacterAttackParitcleManager).GetField(emitters[i]).SetValue(attack, e);
            }
            attack.tailAttackSound = new AudioClip();
            attack.demonFire = fire;
            attack.dragonWhirlpool = new GameObject("Whirlpool");
            attack.dragonWhirlpool.SetActive(false);
        });
        attack.PlayBothAttack();
        Assert.Equal(fx.hitSound, Sound().lastPlayed);
        attack.AttackTail();
        Assert.Equal(attack.tailAttackSound, Sound().lastPlayed);
        attack.PlayMouthAttack();
        Assert.Equal(AudioManager.Instance.eatSound, Sound().lastPlayed);
        Vector3[] at = fx.GetComponentsInChildren<FXControl>().Select(p => p.transform.position).ToArray();
        // The effects land at x 0 to 3, which are the left, right, tail and mouth emitters, so the
        // both attack places one at each side.
        Assert.Equal(new[] { 0f, 1f, 2f, 3f }, at.Select(p => p.x));
        Host.Run(1.5f);
        attack.PlayLeftAttack();
        // Without true, GetComponentsInChildren finds only active effects, so four must be active
        // after the 1.5 s run and one more left attack.
        Assert.Equal(4, fx.GetComponentsInChildren<FXControl>().Length);

        attack.transform.position = new Vector3(5f, 0f, 5f);
        attack.PlayWaterDragonAttack();
        Assert.True(attack.dragonWhirlpool.activeSelf);
        // The whirlpool is switched on at the monster's own position.
        Assert.Equal(attack.transform.position, attack.dragonWhirlpool.transform.position);
        attack.PlayDemonAttack();
        Host.Step();
        DemonFire flying = Object.FindObjectOfType<DemonFire>();
        // The demon fire starts from the demon emitter at height 10 and has fallen below it one
        // frame later; it is gone within 0.5 s.
        Assert.True(flying.transform.position.y < 10f);
        Host.Run(0.5f);
        Assert.Null(Object.FindObjectOfType<DemonFire>());
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void GameSignsInAndUnlocksCharacterAchievements()
    {
        Game.Reset();
        Game.PlayedBefore();
        Game.StartMain();
        Assert.True(AVAndroidInterface.GameServices.IsSignedIn());
        PlayerPrefs.SetFloat("Achievement 5,000,000 damage", 9f);
        PlayerPrefs.SetFloat("Achievement 500,000,000 damage", 9f);
        Game.Do("click StartScreen.StartGame");
        // Starting a game clears progress on the 5,000,000 damage achievement but leaves the
        // 500,000,000 one alone.
        Assert.Equal(0f, PlayerPrefs.GetFloat("Achievement 5,000,000 damage"));
        Assert.Equal(9f, PlayerPrefs.GetFloat("Achievement 500,000,000 damage"));
        for (int i = 1; i <= 15; i++)
        {
            SaveData.UnlockCharacter("new" + i);
            // Unlocks come at 4, 8 and 15 characters. After 7 new ones the list holds 1, after 8
            // it holds 2, and after 15 it holds 3.
            Assert.Equal(i >= 15 ? 3 : i >= 8 ? 2 : i >= 4 ? 1 : 0, AVAndroidInterface.GameServices.Unlocked.Count);
        }
        Assert.Contains("YOUR_ACHIEVEMENT_ID_8_CHARACTERS", AVAndroidInterface.GameServices.Unlocked);

        AVGameServices.m_Instance = new AVGameServicesEditor();
        // With the editor services, progress of 1000 unlocks the tank achievement, and the
        // leaderboard update is logged with its name and score.
        AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.SmashTanks, 1000f);
        AVGameServices.Instance.UpdateLeaderboard(AVAppConstants.LeaderboardArray[0], 5f);
        Assert.Contains("UnlockAchievement :smash 1000 tanks", Game.Log);
        Assert.Contains("UpdateLeaderboard :" + AVAppConstants.LeaderboardArray[0].Name + " ,score:5", Game.Log);
        AVGameServices.m_Instance = new AVGameServicesiOS();
        // The iOS services report not signed in. The helicopter progress logs nothing, and the
        // Android unlock list stays at three.
        AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.SmashHelicopters, 1000f);
        Assert.False(AVGameServices.Instance.IsSignedIn());
        Assert.DoesNotContain("helicopters", Game.Log);
        Assert.Equal(3, AVAndroidInterface.GameServices.Unlocked.Count);
    }

    [Theory]
    [InlineData(4999999f, false)]
    [InlineData(5000000f, true)]
    public void AchievementUnlocksWhenProgressReachesItsGoal(float damage, bool unlocked)
    {
        Game.Reset();
        // 4,999,999 stays below the 5,000,000 goal and 5,000,000 reaches it. Both are whole
        // numbers that a float stores exactly.
        AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.GetPoints, damage);
        Assert.Equal(unlocked, AVAndroidInterface.GameServices.Unlocked.Contains("YOUR_ACHIEVEMENT_ID_DAMAGE_5000000"));
        // The same progress is also saved under the 10,000,000 damage key.
        Assert.Equal(damage, PlayerPrefs.GetFloat("Achievement 10,000,000 damage"));
    }

    [Fact]
    public void GameSoundsMuteAroundVideosAndAudioHelpersPlay()
    {
        Game.Reset();
        Game.PlayedBefore();
        Game.StartMain();
        AudioClip clip = new AudioClip();
        AudioSource muted = null, kept = null;
        AdAdjuster ad = null;
        AVAdMobManager.BannerHeight = 72f;
        Host.LoadScene("Audio", () =>
        {
            Transform root = AudioManager.Instance.gameRoot.transform;
            muted = new GameObject("Engine").AddComponent<AudioSource>();
            kept = new GameObject("Music").AddComponent<AudioSource>();
            kept.gameObject.AddComponent<DontMute>();
            muted.transform.parent = kept.transform.parent = root;
            new GameObject("Roar").AddComponent<AudioClipOnAwake>().clip = clip;
            ad = new GameObject("Ad").AddComponent<AdAdjuster>();
            ad.holder = new GameObject("Holder");
            ad.cam = Camera.main;
        });
        // AudioClipOnAwake has played its clip by the time the scene load returns.
        Assert.Equal(clip, Sound().lastPlayed);
        bool mutedWhileShown = false;
        // Inside the video-shown callback, the game-root source must be off and the DontMute one
        // on. After the video the muted source is on again.
        System.Action shown = () => mutedWhileShown = !muted.enabled && kept.enabled;
        AVUnityAdsManager.Instance.OnVideoShown += shown;
        AVUnityAdsManager.Instance.PlayVideo();
        AVUnityAdsManager.Instance.OnVideoShown -= shown;
        Assert.True(mutedWhileShown && muted.enabled);

        AudioManager.Instance.MuteAllGameSounds();
        GameObject helpers = new GameObject("Helpers");
        helpers.AddComponent<AudioEnabler>();
        helpers.AddComponent<AudioOnRepeat>().clip = clip;
        helpers.GetComponent<AudioOnRepeat>().interval = 0.5f;
        Host.Run(0.1f);
        // After MuteAllGameSounds, the AudioEnabler on the new object has the muted source on
        // again within 0.1 s.
        Assert.True(muted.enabled);
        Sound().lastPlayed = null;
        Host.Run(0.5f);
        // With a 0.5 s interval, the repeating helper plays its clip again within 0.5 s of
        // lastPlayed being cleared.
        Assert.Equal(clip, Sound().lastPlayed);
        AVAdMobManager.BannerHeight = 0f;
        Assert.Equal(1f, ad.holder.transform.localPosition.y, 3);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void FallingDustFollowsItsPieceAndBulletHidesOutOfView()
    {
        Game.Reset();
        Bullet bullet = null;
        FallingBuildingParticle dust = null;
        BuildingPiece piece = null;
        GameObject smoke = null;
        Host.LoadScene("Effects", () =>
        {
            // Tagged MainCamera so that Camera.main finds it.
            new GameObject("Camera").AddComponent<Camera>().tag = "MainCamera";
            bullet = new GameObject("Bullet").AddComponent<Bullet>();
            bullet.transform.position = new Vector3(0f, 0f, 10f);
            // A yaw of 90 degrees points the bullet's forward axis along +x, so firing moves it to
            // positive x.
            bullet.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            dust = new GameObject("Dust").AddComponent<FallingBuildingParticle>();
            dust.particle1 = new GameObject("P1").AddComponent<ParticleSystem>();
            dust.particle2 = new GameObject("P2").AddComponent<ParticleSystem>();
            dust.particle1.transform.parent = dust.particle2.transform.parent = dust.transform;
            piece = new GameObject("Piece").AddComponent<BuildingPiece>();
            piece.depth = 20f;
            piece.height = 30f;
            smoke = new GameObject("Smoke").AddComponent<ParticleClear>().gameObject;
            smoke.SetActive(false);
        });
        smoke.SetActive(true);
        Host.Step();
        int disabled = 0;
        bullet.Disabled += () => disabled++;
        bullet.Fire();
        Host.Step();
        Assert.True(bullet.transform.position.x > 0f && bullet.gameObject.activeSelf);
        Host.Run(3f);
        // Within 3 s the bullet has disabled itself and raised Disabled exactly once.
        Assert.Equal(1, disabled);
        Assert.False(bullet.gameObject.activeSelf);
        bullet.Reset();
        Assert.Equal(new Vector3(0f, 0f, 10f), bullet.transform.position);

        // For a piece 20 deep and 30 high, with a value of 2, the particles take these local
        // scales and positions.
        dust.SetBuilding(piece, 2f);
        Assert.Equal(new Vector3(1f, 1f, 2f), dust.particle1.transform.localScale);
        Assert.Equal(new Vector3(10f, 29f, 0f), dust.particle1.transform.localPosition);
        Assert.Equal(new Vector3(0f, 29f, -5f), dust.particle2.transform.localPosition);
        for (int frame = 1; frame <= 49; frame++)
        {
            // The piece drops one unit a frame. The dust is not finished after 47 frames but is
            // after 49, and it ends at the piece's position.
            piece.transform.position -= Vector3.up;
            Host.Step();
            dust.MyUpdate();
            if (frame == 47) Assert.False(dust.IsFinished());
        }
        Assert.True(dust.IsFinished());
        Assert.Equal(piece.transform.position, dust.transform.position);
        Assert.DoesNotContain("Exception", Game.Log);
    }
}
