/*
 * Plays the BankSmash and WhackAWorm scenes loaded on top of the main scene. It checks their
 * opening sequence, scoring, coin payouts, analytics lines and unloading. Load resets the harness,
 * starts the main scene as a returning player, loads the named scene and returns the first object
 * of the wanted type. Get reads a field by name, public or private, so tests can inspect the
 * timers, clips and spawned objects held inside the game scripts. Creature steps frames until the
 * current whack-a-worm clone is in the state a test needs.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MiniGameTests
{
    static T Get<T>(object o, string name)
    {
        // GetField gives null for a name that does not exist, so a renamed field fails here with a
        // NullReferenceException. A wrong T fails the cast.
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
    }

    static T Load<T>(string scene) where T : Object
    {
        Game.Reset();
        Game.PlayedBefore();
        Game.StartMain();
        Game.Do("scene " + scene);
        return Object.FindObjectOfType<T>();
    }

    /// <summary>Runs frames until the creature up (of that name, if one is given) can be hit and is
    /// raised past -50 or not.</summary>
    static GameObject Creature(Whack whack, bool raised, string name = null)
    {
        // Gives up after 300 frames and returns null. Callers dereference the result, so a timeout
        // surfaces as an exception rather than an assert.
        for (int i = 0; i < 300; i++)
        {
            GameObject go = Get<GameObject>(whack, "wormClone");
            // This reads as (y > -50) == raised, because > binds tighter than ==. The clone must
            // also carry the given name, if any, and canHit must be true.
            if (go != null && (name == null || go.name == name) && Get<bool>(whack, "canHit") && go.transform.localPosition.y > -50f == raised) return go;
            Host.Step();
        }
        return null;
    }

    [Theory]
    [InlineData(100, "Bank Smashed", 25)]
    [InlineData(3, "Game Over", 0)]
    public void BankSmashRunsFromCountdownToUnload(int taps, string ending, int coins)
    {
        Smack smack = Load<Smack>("BankSmash");
        BSController controller = Object.FindObjectOfType<BSController>();
        GameObject countdown = Get<GameObject>(controller, "countdownTimer");
        BSAudio audio = BSAudio.Manager;
        AudioSource[] sources = audio.GetComponents<AudioSource>();
        // A tap 0.1 s in, before the countdown shows, does no damage.
        Game.Do("wait 0.1", "click Smack.Tap");
        Assert.False(countdown.activeSelf);
        Assert.Equal(0, smack.destructionAmount);

        Game.Do("wait 0.6");
        Assert.True(countdown.activeSelf);
        // Three robbers exist at 2.2 s and none at 3.7 s. By then the camera and car sit at their
        // play and end positions, within 0.01.
        Game.Do("wait 1.5");
        Assert.Equal(3, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Robber(Clone)"));
        Game.Do("wait 1.5");
        Assert.Equal(0, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Robber(Clone)"));
        BSOpenSequence open = Object.FindObjectOfType<BSOpenSequence>();
        Assert.InRange((Get<Vector3>(open, "camPlayPos") - Get<GameObject>(open, "cam").transform.localPosition).magnitude, 0f, 0.01f);
        Assert.InRange((Get<Vector3>(open, "carEndPos") - Get<GameObject>(open, "car").transform.localPosition).magnitude, 0f, 0.01f);
        Assert.True(smack.playing);
        Assert.Same(Get<AudioClip>(audio, "alarmBells"), sources[1].clip);
        Assert.Same(Get<AudioClip>(audio, "siren"), sources[0].clip);
        // Over the next 3 s the siren must grow louder by 0.15 to 0.25.
        float volume = sources[0].volume;
        Game.Do("wait 3");
        Assert.InRange(sources[0].volume, volume + 0.15f, volume + 0.25f);

        GameObject bank = Get<GameObject>(smack, "bank");
        Game.Do("click Smack.Tap");
        Assert.NotEqual(Vector3.one, bank.transform.localScale);
        Assert.Equal(1, smack.transform.Cast<Transform>().Count(t => t.name.EndsWith("(Clone)")));
        for (int i = 1; i < taps; i++) Game.Do("click Smack.Tap");
        Assert.Contains("scoreText: Score: " + taps, Game.Do("screen"));
        // The meter fills by one hundredth per tap: 3 taps give 0.03 and 100 taps give 1.
        Assert.Equal(taps / 100f, Get<Image>(Object.FindObjectOfType<BSDestructOMeter>(), "fill").fillAmount);
        // 100 taps pay 25, which is the 15 from the five damage milestones plus 10 more on
        // completion, as the next test traces. 3 taps reach no milestone and pay nothing.
        Assert.Equal(coins, SaveData.Coins);

        GameObject gameOver = Get<GameObject>(controller, "gameOver");
        GameObject cop = Get<GameObject>(open, "cop1");
        for (int i = 0; i < 600 && !gameOver.activeSelf; i++) Host.Step();
        Assert.True(gameOver.activeSelf);
        // A full smash hides the bank and shows the cow. A failed one keeps the bank and leaves
        // the cop beyond z 200.
        Assert.Equal(taps < 100, bank.activeSelf);
        Assert.Equal(taps == 100, Get<GameObject>(smack, "cow").activeSelf);
        Assert.Equal(taps < 100, cop.transform.localPosition.z > 200f);
        string screen = Game.Do("screen");
        Assert.Contains("gameOverText: " + ending, screen);
        Assert.Equal(coins > 0, screen.Contains("coinText: : " + coins));
        Assert.Contains("Analytics event: Minigame, Bank Smash Mini Game, Score: " + taps, Game.Log);

        Game.Do("wait 3");
        Assert.False(SceneManager.GetSceneByName("BankSmash").isLoaded);
        Assert.Null(Object.FindObjectOfType<Smack>());
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void EachDamageMilestonePaysItsCoinsAndBlowsASmallExplosion()
    {
        Smack smack = Load<Smack>("BankSmash");
        GameObject[] explosions = Get<GameObject[]>(smack, "miniExplosions");
        // The 4 s wait gets past the opening sequence, so every tap counts from the first.
        Game.Do("wait 4");
        int[] milestones = { 10, 20, 30, 50, 70 };
        for (int damage = 1; damage < 100; damage++)
        {
            Game.Do("click Smack.Tap");
            // Milestone k pays k coins, so reaching k of them totals k(k+1)/2. At damage 35 the
            // first three give 6, and from 70 all five give 15. Each milestone reached also leaves
            // one mini explosion active.
            int reached = milestones.Count(m => m <= damage);
            Assert.Equal(reached * (reached + 1) / 2, SaveData.Coins);
            Assert.Equal(reached, explosions.Count(e => e.activeSelf));
        }
        Game.Do("click Smack.Tap");
        // The hundredth tap completes the game and lifts the total from 15 to 25.
        Assert.Equal(25, SaveData.Coins);
        Assert.True(smack.gameComplete);
    }

    [Fact]
    public void WhackAWormRunsFromCountdownToUnload()
    {
        Whack whack = Load<Whack>("WhackAWorm");
        // A fixed seed makes the spawn order, and so the loop below, repeat the same way each run.
        Random.InitState(1);
        Game.Do("wait 3.4");
        Assert.Null(GameObject.Find("Worm(Clone)"));
        Assert.Null(GameObject.Find("Coin(Clone)"));
        Assert.InRange((Get<Camera>(whack, "cam").transform.position - new Vector3(0f, 0f, -300f)).magnitude, 0f, 0.01f);

        int hits = 0, previousHole = -1;
        // Whacks worms until the first coin is collected. Each new creature must come from a
        // different hole than the one before it.
        while (SaveData.Coins == 0)
        {
            GameObject up = Creature(whack, true);
            int hole = Get<int>(whack, "wormHoleSpawn");
            Assert.NotEqual(previousHole, hole);
            previousHole = hole;
            if (up.name == "Coin(Clone)")
            {
                Assert.Contains("Coin Hit", Game.Do("tap Coin(Clone)"));
            }
            else
            {
                Assert.Contains("Worm Hit", Game.Do("tap Worm(Clone)"));
                Assert.NotNull(GameObject.Find("Explosion(Clone)"));
                hits++;
            }
            Assert.True(hits < 200);
        }
        Assert.Equal(1, SaveData.Coins);
        Assert.True(Get<Image>(whack, "coinImage").gameObject.activeSelf);
        Assert.Contains("scoreText: Score: " + hits, Game.Do("screen"));

        // Runs out the remaining time plus 0.2 s, which logs the score and shows zero time left.
        Host.Run(Get<float>(whack, "timeLeft") + 0.2f);
        Assert.Contains("Analytics event: Minigame, Worm Mini Game, Score: " + hits, Game.Log);
        Assert.Contains("timerText: Time Left: 0", Game.Do("screen"));
        Game.Do("wait 1.3");
        // The last clone ends at y -70, below the -50 line that Creature uses for raised.
        Assert.Equal(-70f, Get<GameObject>(whack, "wormClone").transform.localPosition.y);
        Assert.True(Get<GameObject>(Object.FindObjectOfType<WAWController>(), "gameOver").activeSelf);
        Game.Do("wait 3");
        Assert.False(SceneManager.GetSceneByName("WhackAWorm").isLoaded);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void AHitAddsASecondAndSpeedAndAMissTakesOne()
    {
        Whack whack = Load<Whack>("WhackAWorm");
        Creature(whack, true, "Worm(Clone)");
        float time = Get<float>(whack, "timeLeft");
        Game.Do("tap Worm(Clone)");
        // A hit adds 1 s, while the tap's frame still spends Time.deltaTime; the result is
        // compared to three decimals.
        Assert.Equal(time + 1f - Time.deltaTime, Get<float>(whack, "timeLeft"), 3);
        Assert.Equal(1.01f, Get<float>(whack, "speedMultiplier"), 3);
        Assert.Contains("timerAddText: +1", Game.Do("screen"));

        Creature(whack, true, "Worm(Clone)");
        time = Get<float>(whack, "timeLeft");
        // Taps the hole two along from the worm's, wrapping within Hole0 to Hole7, so spawn hole 7
        // gives Hole1. The tap misses and costs 1 s.
        Game.Do("tap Hole" + (Get<int>(whack, "wormHoleSpawn") + 2) % 8);
        Assert.Equal(time - 1f - Time.deltaTime, Get<float>(whack, "timeLeft"), 3);
        Assert.Contains("timerAddText: -1", Game.Do("screen"));
    }

    [Fact]
    public void AWormCountsOnlyOnceRaised()
    {
        Whack whack = Load<Whack>("WhackAWorm");
        Creature(whack, false, "Worm(Clone)");
        float time = Get<float>(whack, "timeLeft");
        Assert.DoesNotContain("Worm Hit", Game.Do("tap Worm(Clone)"));
        // Below -50 the worm is not raised, so the tap scores nothing. The time loses only the
        // frame's deltaTime, with no miss penalty.
        Assert.Equal(time - Time.deltaTime, Get<float>(whack, "timeLeft"), 3);

        Creature(whack, true, "Worm(Clone)");
        Assert.Contains("Worm Hit", Game.Do("tap Worm(Clone)"));
        Assert.Contains("scoreText: Score: 1", Game.Do("screen"));
    }
}
