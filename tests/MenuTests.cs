/*
 * Drives the main scene's menus through the Game and Host harness and checks which menu is
 * current, what is shown, what is saved and what is logged. Every test starts from Game.Reset,
 * either directly or through Title. The save flags that pick the starting menu are set before
 * Game.StartMain is called. Title gives a returning player who has finished the controls tutorial,
 * sitting on the title screen. Play taps the HUD left button to start a run from there, and
 * GameAnimators collects the Animators that the pause checks inspect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>A played save past the tutorial, on the title.</summary>
    static MenuManager Title()
    {
        Game.Reset();
        Game.PlayedBefore();
        // Set before Game.StartMain. HudPressOnTitleStartsARun sets it the same way and then
        // expects a run started from the title to leave GameData.InControlsTutorial false.
        SaveData.CompletedControlTutorial = true;
        return Game.StartMain();
    }

    static void Play()
    {
        // The down, a 0.1 s wait and the up make one tap. On the title this starts a run, which
        // HudPressOnTitleStartsARun checks by the menu turning to HUD.
        Game.Do("click HUD.LeftBtn_OnDown", "wait 0.1", "click HUD.LeftBtn_OnUp");
    }

    static Animator[] GameAnimators(MenuManager m)
    {
        // Passing true includes Animators on inactive objects, so the pause checks cover those
        // too.
        Animator[] a = m.gameRoot.GetComponentsInChildren<Animator>(true);
        // Without this, Assert.All over an empty array would pass the pause checks without testing
        // anything.
        Assert.NotEmpty(a);
        return a;
    }

    [Fact]
    public void LoaderRunsThreeSecondsThenTitleWithSoundAndCoins()
    {
        Game.Reset();
        Game.PlayedBefore();
        // With 2.5 passed to StartMain the fake loader is still up here. After the 1 s wait below
        // it is gone, so its end falls between the two checks.
        MenuManager m = Game.StartMain(2.5f);
        AudioSource source = AudioManager.Instance.GetComponent<AudioSource>();
        // A coin sound requested while the loader runs leaves lastPlayed null. The same request
        // made after the loader ends is played.
        AudioManager.Instance.PlaySound(AudioManager.Instance.coinSound);
        Assert.Null(source.lastPlayed);
        Assert.True(m.FakeLoaderActive());
        // The start screen must not have logged its enable step yet.
        Assert.DoesNotContain("Start Screen:: MyEnable()", Game.Log);

        Game.Do("wait 1");
        Assert.False(m.FakeLoaderActive());
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.True(m.loadingScreen.gameObject.activeInHierarchy);
        // On the title the loading screen stays active in the hierarchy, with its text held at (0,
        // 157).
        Assert.Equal(new Vector2(0f, 157f), m.loadingScreen.textTransform.anchoredPosition);
        AudioManager.Instance.PlaySound(AudioManager.Instance.coinSound);
        Assert.Same(AudioManager.Instance.coinSound, source.lastPlayed);

        SaveData.Coins = 250;
        // Coins is set straight in the save. The 0.1 s wait comes before the screen dump is read,
        // so the title has time to show the new value.
        Assert.Contains("moneyTxt: 250", Game.Do("wait 0.1", "screen"));
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void FirstLaunchRunsTheTutorialWithoutPause()
    {
        Game.Reset();
        // With no PlayedBefore, start-up skips the title and drops into the HUD with the controls
        // tutorial on and the pause button hidden.
        MenuManager m = Game.StartMain();
        Assert.Equal("HUD", Game.CurrentMenu(m));
        Assert.True(GameData.InControlsTutorial);
        Assert.NotNull(GameObject.Find("TutorialStep1"));
        Assert.False(m.hud.pauseBtn.activeSelf);

        // Escape is ignored during the tutorial. After EndTutorial the same key opens the pause
        // screen.
        Game.Do("key Escape");
        Assert.Equal("HUD", Game.CurrentMenu(m));

        // The left turn is held for 2.1 s, past the 2 s total the next test requires, so
        // CheckContinue moves from step 1 to step 2.
        Game.Do("click ControlTutorial.TutorialTurnLeft", "wait 2.1", "click ControlTutorial.CheckContinue");
        Assert.Null(GameObject.Find("TutorialStep1"));
        Assert.NotNull(GameObject.Find("TutorialStep2"));

        Game.Do("click ControlTutorial.EndTutorial");
        Assert.True(SaveData.CompletedControlTutorial);
        Assert.False(GameData.InControlsTutorial);
        Assert.Null(GameObject.Find("TutorialStep2"));
        Assert.True(m.hud.pauseBtn.activeSelf);
        Game.Do("key Escape");
        Assert.Equal("PauseScreen", Game.CurrentMenu(m));
        Assert.DoesNotContain("Exception", Game.Log);
    }

    /// <summary>Holds move to the next step once they add up to 2 s, however they are split.</summary>
    [Theory]
    [InlineData("1.9", false)]
    [InlineData("2.1", true)]
    [InlineData("1 1.1", true)]
    public void TutorialStepNeedsTwoSecondsHeldInAll(string holds, bool moves)
    {
        Game.Reset();
        MenuManager m = Game.StartMain();
        // Each space-separated value is one hold followed by CheckContinue. "1 1.1" holds 1 s and
        // then 1.1 s, 2.1 s in all, and moves like a single 2.1 s hold. A single 1.9 s hold does
        // not move.
        foreach (string s in holds.Split(' '))
        {
            Game.Do("click ControlTutorial.TutorialTurnRight", "wait " + s, "click ControlTutorial.CheckContinue");
        }
        Assert.Equal(moves, GameObject.Find("TutorialStep2") != null);
        // Whatever the total, the HUD must not report the right button as still pressed after the
        // holds.
        Assert.False(m.hud.IsRightDown());
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(5, false)]
    public void HudPressOnTitleStartsARun(int plays, bool logsRun)
    {
        Game.Reset();
        Game.PlayedBefore();
        // The run started below adds one play. Starting from 4 plays the count reaches 5 and logs
        // the "Run, Complete, 5" event; starting from 5 it reaches 6 and logs nothing.
        SaveData.TotalPlays = plays;
        SaveData.CompletedControlTutorial = true;
        AVAchievementID oneRun = AVAppConstants.AchievementsArray.First(a => a.OneRun);
        // Gives the first one-run achievement a saved progress of 3, which starting the run must
        // clear to 0.
        PlayerPrefs.SetFloat("Achievement " + oneRun.Name, 3f);
        MenuManager m = Game.StartMain();

        string log = Game.Do("click HUD.LeftBtn_OnDown", "wait 0.1", "click HUD.LeftBtn_OnUp");
        Assert.Equal("HUD", Game.CurrentMenu(m));
        Assert.Equal(plays + 1, SaveData.TotalPlays);
        Assert.Contains("Analytics page: InGame", log);
        Assert.Equal(logsRun, log.Contains("Analytics event: Run, Complete, 5"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("Achievement " + oneRun.Name));
        Assert.False(GameData.InControlsTutorial);

        Game.Do("wait 1");
        Assert.False(m.loadingScreen.gameObject.activeSelf);
        // The text ends parked at x -1000, compared to one decimal place.
        Assert.Equal(-1000f, m.loadingScreen.text.transform.localPosition.x, 1);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void PauseStopsAnimatorsAndResumesOrGoesHome()
    {
        MenuManager m = Title();
        Play();
        // Both pause inputs are crossed with both resume inputs, four round trips in all. Each
        // pause must log the page, set IsPaused and stop every animator, and each resume must undo
        // all three.
        foreach (string pause in new[] { "key Escape", "click HUD.PauseBtn_OnClick" })
        {
            foreach (string resume in new[] { "key Escape", "click PauseScreen.ResumeBtn_OnClick" })
            {
                Assert.Contains("Analytics page: Pause Screen", Game.Do(pause));
                Assert.Equal("PauseScreen", Game.CurrentMenu(m));
                Assert.True(GameData.IsPaused);
                Assert.All(GameAnimators(m), a => Assert.False(a.enabled));
                Game.Do(resume);
                Assert.Equal("HUD", Game.CurrentMenu(m));
                Assert.False(GameData.IsPaused);
                Assert.All(GameAnimators(m), a => Assert.True(a.enabled));
            }
        }

        PauseScreen p = m.pauseScreen;
        // Escape opens the pause screen before the mute and quality toggles are pressed on it.
        Game.Do("key Escape", "click PauseScreen.MuteBtn_OnClick", "click PauseScreen.QualityBtn_OnClick");
        Assert.True(SaveData.Muted);
        // Muting zeroes the listener volume and shows the radiobutton sprite. The quality toggle
        // drops shadows to None and the frame rate to 30.
        Assert.Equal(0f, AudioListener.volume);
        Assert.Same(p.radiobutton, p.muteSprite.sprite);
        Assert.Equal(LightShadows.None, p.gameLight.shadows);
        Assert.Equal(30, Application.targetFrameRate);

        // Going home reaches the title with the game animators running again.
        Game.Do("click PauseScreen.GoHome", "wait 0.1");
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.All(GameAnimators(m), a => Assert.True(a.enabled));

        // A restart of the game applies the saved settings as the pause screen starts.
        Host.Reset();
        // Set back by hand so the checks below can only pass if the saved mute and quality choices
        // are applied again.
        AudioListener.volume = 1f;
        Application.targetFrameRate = -1;
        m = Game.StartMain();
        Play();
        Game.Do("key Escape", "wait 0.1");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(LightShadows.None, m.pauseScreen.gameLight.shadows);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void GameOverSavesTimeAndItsButtonGoesToTheTitle()
    {
        MenuManager m = Title();
        PlayerPrefs.SetFloat("GameTime", 100f);
        // A game over shown from the title and left at once leaves GameTime at 100.
        Game.Do("click MenuManager.ShowGameOverMenu", "click GameOver.PlayBtn_OnClick", "wait 0.1");
        Assert.Equal(100f, PlayerPrefs.GetFloat("GameTime"));
        Play();
        // The run lasts about 2 s before the game over below, so GameTime must rise past 101.9,
        // that is 100 plus roughly 2.
        Game.Do("wait 2");
        string menuAtListener = null;
        // The listener records the menu at the moment GameOver fires. Reading "HUD" shows the
        // event runs before the switch to the game-over menu.
        m.GameOver.AddListener(() => menuAtListener = Game.CurrentMenu(m));

        Game.Do("click MenuManager.ShowGameOverMenu");
        Assert.Equal("HUD", menuAtListener);
        Assert.Equal("GameOver", Game.CurrentMenu(m));
        Assert.True(m.gameOver.gameObject.activeSelf);
        Assert.False(m.hud.gameObject.activeSelf);
        Assert.True(PlayerPrefs.GetFloat("GameTime") > 101.9f);

        // Escape on the game-over menu neither leaves it nor opens the quit dialog that the title
        // shows.
        Game.Do("key Escape");
        Assert.Equal("GameOver", Game.CurrentMenu(m));
        Assert.False(AVAndroidInterface.Dialog.IsOpen);

        Game.Do("click GameOver.PlayBtn_OnClick", "wait 0.1");
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.False(m.gameOver.gameObject.activeSelf);
        Assert.True(m.loadingScreen.gameObject.activeSelf);
        Assert.True(m.hud.gameObject.activeSelf);
        Assert.Equal(2, SaveData.TotalPlays);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void SettingsTogglesApplyAndSurviveARestart()
    {
        MenuManager m = Title();
        // Both are set so that ResetTutorial clearing them shows in the check after the batch of
        // clicks.
        SaveData.RampageTutorial = true;
        SaveData.DestroyBuildingTutorial = true;

        // Opening settings hides the loading screen, and the screen dump carries the app version.
        string log = Game.Do("click StartScreen.SettingsBtn_OnClick", "wait 0.1", "screen");
        Assert.Equal("SettingsScreen", Game.CurrentMenu(m));
        Assert.False(m.loadingScreen.gameObject.activeSelf);
        Assert.Contains("version: " + Application.version, log);

        SettingsScreen s = m.settingsScreen;
        // One batch of clicks. The Escape at its end leaves the menu on settings, and
        // UpdateConsent shows no form while the region flag is false.
        log = Game.Do("click SettingsScreen.MuteBtn_OnClick", "click SettingsScreen.QualityBtn_OnClick",
            "click SettingsScreen.LeftHandModeBtn_OnClick", "click SettingsScreen.ResetTutorial_OnClick",
            "click SettingsScreen.PrivacyPolicy_OnClick",
            "click SettingsScreen.UpdateConsent_OnClick", "key Escape");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Same(s.radiobutton, s.muteSprite.sprite);
        Assert.Equal(LightShadows.None, s.gameLight.shadows);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Same(s.radiobuttonPress, s.leftHandModeSprite.sprite);
        Assert.False(SaveData.RampageTutorial || SaveData.DestroyBuildingTutorial);
        Assert.Contains("Application.OpenURL http", log);
        Assert.DoesNotContain("Consent form shown", log);
        Assert.False(AVAndroidInterface.Dialog.IsOpen);
        Assert.Equal("SettingsScreen", Game.CurrentMenu(m));

        // The flag is true only around this click and is reset at once, so later steps run with it
        // false as before.
        AVConsentForm.isInEEAOrUnknown = true;
        log = Game.Do("click SettingsScreen.UpdateConsent_OnClick");
        AVConsentForm.isInEEAOrUnknown = false;
        Assert.Contains("Consent form shown", log);

        Assert.Contains("Analytics page: Start Screen", Game.Do("click SettingsScreen.BackBtn_OnClick"));
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        // Back on the title, the loading screen is shown and blocks raycasts until the 1 s wait
        // has passed.
        Assert.True(m.loadingScreen.gameObject.activeSelf);
        Assert.True(m.loadingScreen.back.raycastTarget);
        Game.Do("wait 1");
        Assert.False(m.loadingScreen.back.raycastTarget);

        Host.Reset();
        AudioListener.volume = 1f;
        Application.targetFrameRate = -1;
        m = Game.StartMain();
        // Unlike the pause case, mute and quality are applied during start-up, before settings is
        // opened.
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(LightShadows.None, m.settingsScreen.gameLight.shadows);
        Assert.Equal(30, Application.targetFrameRate);
        Game.Do("click StartScreen.SettingsBtn_OnClick", "wait 0.1");
        s = m.settingsScreen;
        Assert.Equal(0f, AudioListener.volume);
        Assert.Same(s.radiobutton, s.muteSprite.sprite);
        Assert.Equal(LightShadows.None, s.gameLight.shadows);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Same(s.radiobuttonPress, s.leftHandModeSprite.sprite);

        // A second press of each toggle turns them back: volume 1, hard shadows and 60 frames per
        // second.
        Game.Do("click SettingsScreen.MuteBtn_OnClick", "click SettingsScreen.QualityBtn_OnClick");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Same(s.radiobuttonPress, s.muteSprite.sprite);
        Assert.Equal(LightShadows.Hard, s.gameLight.shadows);
        Assert.Equal(60, Application.targetFrameRate);

        // Restore hands back what the store holds as paid.
        AVInAppID bought = AVAppConstants.InAppPurchases.First();
        AVAndroidInterface.Billing.Paid.Add(bought.AndroidID);
        // With the product's Android ID on the paid list, restore records one bought.
        Game.Do("click SettingsScreen.RestoreBtn_OnClick");
        Assert.Equal(1, bought.AmountBought);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    /// <summary>
    /// Each switch hides the old menu and shows the new one; going back swaps with the menu left last.
    /// </summary>
    [Fact]
    public void GoingBackSwapsTheLastTwoMenus()
    {
        MenuManager m = Title();
        m.ShowSettingsScreen();
        Assert.False(m.startScreen.gameObject.activeSelf);
        Assert.True(m.settingsScreen.gameObject.activeSelf);

        // The second call below returns to settings. Going back therefore swaps with the last menu
        // left rather than walking further back.
        m.GoToPreviousMenu();
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.True(m.startScreen.gameObject.activeSelf);
        Assert.False(m.settingsScreen.gameObject.activeSelf);

        m.GoToPreviousMenu();
        Assert.Equal("SettingsScreen", Game.CurrentMenu(m));
        Assert.False(m.startScreen.gameObject.activeSelf);
        Assert.True(m.settingsScreen.gameObject.activeSelf);
    }

    [Theory]
    [InlineData("yes", true)]
    [InlineData("no", false)]
    public void EscapeOnTheTitleAsksBeforeQuitting(string answer, bool quits)
    {
        MenuManager m = Title();
        // Escape on the title opens a quit confirmation dialog with this title and message.
        Game.Do("key Escape");
        Assert.True(AVAndroidInterface.Dialog.IsOpen);
        Assert.Equal("Quit", AVAndroidInterface.Dialog.Title);
        Assert.Equal("Are You Sure You Want To Quit?", AVAndroidInterface.Dialog.Message);

        // Only "yes" logs Application.Quit and sets Host.QuitRequested. Either way the dialog
        // closes and the title stays, with its loading screen shown.
        Assert.Equal(quits, Game.Do("answer " + answer).Contains("Application.Quit"));
        Assert.Equal(quits, Host.QuitRequested);
        Assert.False(AVAndroidInterface.Dialog.IsOpen);
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.True(m.loadingScreen.gameObject.activeSelf);
        Assert.DoesNotContain("Exception", Game.Log);
    }
}
