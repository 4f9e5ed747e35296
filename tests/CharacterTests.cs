/*
 * Checks the character flows of the title menus from start to end: choosing, buying, restoring,
 * hatching from eggs and gifts, trials, the starter deal and cross-promotion rewards. Each test
 * begins with Game.Reset, seeds the save through PlayerPrefs, SaveData or the billing stub, and
 * starts the title with Title or Game.StartMain. It then drives the game with Game.Do commands
 * (click, tap, wait, screen) or Host touches and steps. Finally it asserts on the current menu,
 * the text the "screen" command returns, the save and the player's character. Game, SaveData and
 * the billing stub are static, so a test that skipped the reset would inherit the previous test's
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CharacterTests
{
    /// <summary>
    /// Each purchase, restore or gift opens a BoughtCharacterUnlockScreen, and the tests get
    /// through it by sending Egg, a wait, then Play.
    /// </summary>
    const string Egg = "click BoughtCharacterUnlockScreen.TouchArea_OnClick";
    const string Play = "click BoughtCharacterUnlockScreen.PlayBtn_OnClick";
    /// <summary>
    /// StarterDealConditions takes the first 0, 2 or 3 of these to set how much of the pack is
    /// already owned.
    /// </summary>
    static readonly string[] Pack = { Game.Id("lizardred"), Game.Id("bigfoot"), Game.Id("frankenstein") };

    /// <summary>The title of a played save where the given characters are unlocked.</summary>
    static MenuManager Title(params string[] unlocked)
    {
        Game.PlayedBefore();
        // The unlock flags are written before StartMain so they are already set when the title
        // starts.
        foreach (string id in unlocked) PlayerPrefs.SetInt("CharacterUnlocked" + id, 1);
        return Game.StartMain();
    }

    /// <summary>Every character but the given ones and the monthly event's dragons.</summary>
    static string[] AllBut(params string[] locked)
    {
        // AllBut(x) leaves x as the only locked character, which is how the egg and trial tests
        // force a single pick.
        return AVAppConstants.InAppPurchases.Select(i => i.Name)
            .Concat(new[] { "knight", "mimic", "death", "skelaton", "jawz", "gran" })
            .Except(locked).ToArray();
    }

    static string Player(MenuManager m)
    {
        // The id of the character that a run would use.
        return m.gameController.GetComponentInChildren<PlayerController>().unlockReferenceName;
    }

    static object Field(object o, string name)
    {
        // GetField finds only non-public instance fields declared on the object's own type. A
        // wrong name gives null, so the test ends with a NullReferenceException rather than a
        // failed assertion.
        return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }

    /// <summary>The device, noting each app the game asks about.</summary>
    class AskingDevice : AVNotificationsManagerAndroid
    {
        public List<string> asked = new List<string>();

        public override bool IsAppInstalled(string androidPackage, string iOSAppId)
        {
            // The package is recorded before the base device is asked, so the game gets the same
            // answer and the list keeps the order of the questions.
            asked.Add(androidPackage);
            return base.IsAppInstalled(androidPackage, iOSAppId);
        }
    }

    [Fact]
    public void SelectShowsTheNearestSlotAndPlaysIt()
    {
        Game.Reset();
        MenuManager m = Title(Game.Id("lizardgreen"));
        CharacterSelectScreen cs = m.characterSelect;
        Assert.True(m.startScreen.characterNotice.gameObject.activeSelf);
        // Golem is locked here, so its slot shows a price and a Common rarity, and the play button
        // stays hidden.
        string s = Game.Do("click StartScreen.CharacterBtn_OnClick", "wait 1", "tap " + Game.Id("golem") + "(Clone)", "wait 1", "screen");
        Assert.Contains("characterNameTxt: Sylvester the Golem", s);
        Assert.Contains("rarityTxt: Common", s);
        Assert.Contains("buyTxt: $0.99", s);
        Assert.False(cs.playBtn.gameObject.activeSelf);
        Assert.Equal(cs.commonColor, cs.background.color);

        // An unlocked character shows no buy text, and its play button returns to the title with
        // that character chosen.
        s = Game.Do("tap " + Game.Id("lizardgreen") + "(Clone)", "wait 1", "screen");
        Assert.Contains("characterNameTxt: Claire the Lizard", s);
        Assert.DoesNotContain("buyTxt", s);
        Game.Do("click playBtn.SimulateClick", "wait 1");
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.Equal(Game.Id("lizardgreen"), Player(m));

        // The special button shows the Knight as Legendary and marks the button as selected, and
        // its notice clears once it has been viewed.
        s = Game.Do("click StartScreen.CharacterBtn_OnClick", "wait 1", "click LanrotiaSpecialCharacterButton.MyClick", "wait 1", "screen");
        Assert.Contains("characterNameTxt: The Knight", s);
        Assert.Contains("rarityTxt: Legendary", s);
        Assert.Equal(cs.legendaryColor, cs.background.color);
        LanrotiaSpecialCharacterButton special = cs.GetComponentInChildren<LanrotiaSpecialCharacterButton>();
        Assert.True(special.selectedObject.activeSelf);
        Assert.False(special.notice.gameObject.activeSelf);
        Game.Do("click backBtn.SimulateClick", "wait 1");
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        // After the select screen has been visited, the title's character notice is no longer
        // shown.
        Assert.False(m.startScreen.characterNotice.gameObject.activeSelf);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    /// <summary>The slots' move on each frame of a drag along the screen's middle, dx pixels a frame.</summary>
    static float[] Drag(Transform holder, float fromX, float dx, int frames)
    {
        // Each frame reads the holder's local x, touches at fromX + i·dx, steps once and stores
        // the change. For example, fromX 640, dx 40 and 3 frames touch x = 640, 680 and 720 at y =
        // 360.
        float[] moved = new float[frames];
        for (int i = 0; i < frames; i++)
        {
            float x = holder.localPosition.x;
            Host.Touch(new Vector2(fromX + i * dx, Screen.height / 2));
            Host.Step();
            // The tests read moves from index 1 on and leave out the touch's first frame.
            moved[i] = holder.localPosition.x - x;
        }
        return moved;
    }

    [Fact]
    public void DragScrollsTheSlotsAtHalfSpeedPastEitherEnd()
    {
        Game.Reset();
        MenuManager m = Title();
        Transform holder = m.characterSelect.characterHolder.transform;
        Game.Do("click StartScreen.CharacterBtn_OnClick", "wait 1");
        // A rightward drag from the first slot runs past the left end, so the third frame moves
        // half as far as the second.
        float[] moved = Drag(holder, 640f, 40f, 3);
        Assert.True(moved[1] > 0f);
        Assert.Equal(moved[1] / 2f, moved[2], 3);
        Game.Do("wait 1");
        // When the touch is released, the slots settle back to a position no further right than 0.
        Assert.True(holder.localPosition.x <= 0f);

        // A leftward drag inside the range moves the same amount every frame.
        moved = Drag(holder, 640f, -40f, 6);
        Assert.Equal(moved[1], moved[5], 3);
        // The drag settles on a paid Common slot and not on the default monster.
        string s = Game.Do("wait 1", "screen");
        Assert.DoesNotContain("characterNameTxt: Default Monster", s);
        Assert.Contains("rarityTxt: Common", s);
        Assert.Contains("buyTxt: $", s);

        // Reopening with dragongold as the current character runs the leftward drag past the other
        // end. moved[1] is still a full move, and by moved[9] the move has halved.
        SaveData.CurrentCharacter = "dragongold";
        Game.Do("click backBtn.SimulateClick", "wait 1", "click StartScreen.CharacterBtn_OnClick", "wait 1");
        moved = Drag(holder, 1200f, -80f, 10);
        Assert.True(moved[1] < 0f);
        Assert.Equal(moved[1] / 2f, moved[9], 3);
    }

    [Fact]
    public void BuyingHatchesOnlyWhenPaid()
    {
        Game.Reset();
        MenuManager m = Title();
        // With the billing stub unpaid, the purchase fails, the select screen stays open and
        // nothing is unlocked.
        string s = Game.Do("click StartScreen.CharacterBtn_OnClick", "wait 1", "tap " + Game.Id("golem") + "(Clone)", "wait 1", "click buyBtn.SimulateClick", "wait 1");
        Assert.Contains("Purchase failed: unpaid", s);
        Assert.Equal("CharacterSelectScreen", Game.CurrentMenu(m));
        Assert.False(SaveData.CharacterUnlocked(Game.Id("golem")));

        // A paid answer opens the hatch screen, but the unlock is only recorded when the egg is
        // tapped.
        AVAndroidInterface.Billing.AnswerPaid = true;
        Game.Do("click buyBtn.SimulateClick");
        Assert.Equal("BoughtCharacterUnlockScreen", Game.CurrentMenu(m));
        Assert.False(SaveData.CharacterUnlocked(Game.Id("golem")));
        s = Game.Do(Egg, "wait 1", "screen");
        Assert.Contains("Analytics event: Characters, Character Unlocked, " + Game.Id("golem"), s);
        Assert.Contains("tapToHatchText: Sylvester the Golem", s);
        // That makes two unlocked characters: the default one and Golem.
        Assert.Equal(2, SaveData.CharactersUnlocked);
        Assert.Equal(1f, PlayerPrefs.GetFloat("Achievement 4 characters"));
        Assert.Equal(Game.Id("golem"), SaveData.CurrentCharacter);
        Game.Do(Play, "wait 1");
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.Equal(Game.Id("golem"), Player(m));
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void RestoreHandsBackWhatWasPaid()
    {
        Game.Reset();
        MenuManager m = Title();
        // A restore with nothing paid leaves the settings screen open.
        Game.Do("click StartScreen.SettingsBtn_OnClick", "click SettingsScreen.RestoreBtn_OnClick");
        Assert.Equal("SettingsScreen", Game.CurrentMenu(m));

        // Paid on an earlier install.
        AVAndroidInterface.Billing.Paid.Add(m.gameController.GetCharacterPrefabForId("knight").IAPDetails.AndroidID);
        Game.Do("click SettingsScreen.RestoreBtn_OnClick");
        Assert.Equal("BoughtCharacterUnlockScreen", Game.CurrentMenu(m));
        Game.Do(Egg, "wait 1", Play, "wait 1");
        Assert.True(SaveData.CharacterUnlocked("knight"));
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.Equal("knight", Player(m));
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void AnEggHatchesALockedNonDragon()
    {
        Game.Reset();
        // An active monthly event with a high score and rewards 0 and 1 collected leaves a reward
        // to claim.
        SaveData.MonthlyEventActive = true;
        SaveData.MonthlyEventStartDate = DateTime.Now;
        SaveData.MonthlyEventScore = 600000000;
        SaveData.MonthlyEventRewardsCollected_SET(0, true);
        SaveData.MonthlyEventRewardsCollected_SET(1, true);
        // Shark is the only locked character, so the egg has to hatch it.
        MenuManager m = Title(AllBut(Game.Id("shark")));
        Game.Do("click StartScreen.GoToEvents", "wait 1", "click MonthlyEvent.CollectUnclaimedRewards_OnClick", "wait 1");
        Assert.Equal("MonthlyEvent", Game.CurrentMenu(m));
        Assert.True(m.hatchCharPanel.gameObject.activeSelf);
        string s = Game.Do(Egg, "wait 1", "screen");
        Assert.Contains("tapToHatchText: Shark", s);
        Assert.True(SaveData.CharacterUnlocked(Game.Id("shark")));
        Game.Do("click HatchCharacterPanel.Close");
        Assert.False(m.hatchCharPanel.gameObject.activeSelf);
        // Closing the panel empties the gift queue and leaves the event page open.
        Assert.Empty(m.GiftBoxMenuList);
        Assert.Equal("MonthlyEvent", Game.CurrentMenu(m));
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void ATrialLastsThreeRuns()
    {
        Game.Reset();
        MenuManager m = Title();
        Assert.True(m.startScreen.tryBtn.activeSelf);
        Game.Do("click StartScreen.TryBtnPressed", "wait 1", "click TryCharacterPanel.Try1_OnClick", "wait 1");
        Assert.Equal("death", GameData.TrialCharacter);
        // Each run starts a game, forces game over and presses play again. After the third run the
        // trial ends and the default character returns.
        for (int run = 0; run < 3; run++)
        {
            Assert.True(GameData.InTrial);
            Assert.Equal("death", Player(m));
            Game.Do("click StartScreen.StartGame", "wait 1", "click MenuManager.ShowGameOverMenu", "click GameOver.PlayBtn_OnClick", "wait 1");
        }
        Assert.False(GameData.InTrial);
        Assert.Equal("unlockeddefault", Player(m));

        Game.Do("click StartScreen.TryBtnPressed", "wait 1", "click TryCharacterPanel.Try2_OnClick", "wait 1");
        Assert.True(GameData.InTrial);
        // Opening the character select ends a trial that is in progress.
        Game.Do("click StartScreen.CharacterBtn_OnClick");
        Assert.False(GameData.InTrial);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    /// <summary>
    /// Rows show that 12 plays with 3 characters shows the button, while 13 plays or only 2
    /// characters hides it. A single play shows it when either best score is 0.
    /// </summary>
    [Theory]
    [InlineData(12, 3, 1, 1, true)]
    [InlineData(13, 3, 1, 1, false)]
    [InlineData(12, 2, 1, 1, false)]
    [InlineData(1, 1, 0, 1, true)]
    [InlineData(1, 1, 1, 0, true)]
    public void TryButtonConditions(int plays, int unlocked, int bestFantasy, int bestPumpkin, bool shown)
    {
        Game.Reset();
        SaveData.HasSeenEventsPage = true;
        SaveData.TotalPlays = plays;
        SaveData.CharactersUnlocked = unlocked;
        SaveData.BestMedievalScore = bestFantasy;
        SaveData.BestPumpkinScore = bestPumpkin;
        MenuManager m = Game.StartMain();
        Assert.Equal(shown, m.startScreen.tryBtn.activeSelf);
    }

    [Fact]
    public void StarterPackAfterPlayAndBought()
    {
        Game.Reset();
        MenuManager m = Title();
        // A long run followed by game over makes the starter deal due; StarterDealConditions shows
        // 270 seconds passes and 269 does not.
        Game.Do("click StartScreen.StartGame", "wait 272", "click MenuManager.ShowGameOverMenu", "click GameOver.PlayBtn_OnClick", "wait 1");
        string s = Game.Do("click StartScreen.CharacterBtn_OnClick", "wait 1", "screen");
        Assert.True(m.sps.gameObject.activeSelf);
        // The old price is ten times the new one: $4.99 shows $49.90. The countdown starts just
        // under 24 hours.
        Assert.Contains("oldPriceText: $49.90\nnewPriceText: $4.99", s.Replace("\r", ""));
        Assert.Matches("countdownText: 23:59:\\d\\d", s);
        Assert.Matches("timerText: 23:59:\\d\\d", s);
        // Split gives one more part than there are matches, so this counts two screens showing the
        // old price.
        Assert.Equal(2, s.Split("oldPriceText: $49.90").Length - 1);

        Assert.Contains("Purchase failed: unpaid", Game.Do("click StarterPackScreen.BuyOnClick"));
        // The unpaid attempt leaves every pack character locked.
        Assert.DoesNotContain(Pack, id => SaveData.CharacterUnlocked(id));
        AVAndroidInterface.Billing.AnswerPaid = true;
        // With billing paid, the newspaper's button buys the pack: all three characters unlock and
        // three gifts are queued, then hatched in the pack's order.
        Game.Do("click StarterPackScreen_Newspaper.StarterPack_OnClick");
        Assert.All(Pack, id => Assert.True(SaveData.CharacterUnlocked(id)));
        Assert.Equal(3, m.GiftBoxMenuList.Count);
        foreach (string id in Pack)
        {
            Assert.Equal("BoughtCharacterUnlockScreen", Game.CurrentMenu(m));
            Game.Do(Egg, "wait 1");
            Assert.Equal(id, SaveData.CurrentCharacter);
            Game.Do(Play, "wait 1");
        }
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        // Once all three pack characters are owned, the deal is no longer active.
        Assert.False(m.sps.StarterDealActive());
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void CrossPromotionThenWhatsNew()
    {
        // A first start tells which apps the title asks about: the first app, then the second.
        Game.Reset();
        // The first start runs with a recording device as the notifications manager, to learn
        // which apps the title asks about.
        AskingDevice device = new GameObject().AddComponent<AskingDevice>();
        AVNotificationsManager.m_Instance = device;
        Title();
        Game.Reset();
        // After a second reset, those two apps are marked installed, so the title hands out jawz
        // and then gran through hatch screens.
        AVAndroidInterface.InstalledApps.Add(device.asked[0]);
        AVAndroidInterface.InstalledApps.Add(device.asked[1]);
        MenuManager m = Title();
        GameObject whatsNew = (GameObject)Field(m.startScreen, "WhatsNewPopup");
        foreach (string id in new[] { "jawz", "gran" })
        {
            Assert.Equal("BoughtCharacterUnlockScreen", Game.CurrentMenu(m));
            Game.Do(Egg, "wait 1");
            Assert.True(SaveData.CharacterUnlocked(id));
            // The What's New popup stays hidden while rewards are still queued.
            Assert.False(whatsNew.activeSelf);
            Game.Do(Play, "wait 1");
        }
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.True(whatsNew.activeSelf);
        whatsNew.SetActive(false);
        // After the popup has been shown and hidden once, a round trip through the select screen
        // does not bring it back.
        Game.Do("click StartScreen.CharacterBtn_OnClick", "click backBtn.SimulateClick", "wait 1");
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.False(whatsNew.activeSelf);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void GiftQueueOneAtATime()
    {
        Game.Reset();
        MenuManager m = Title();
        // A bought screen and a hatch panel are queued together. The panel waits until the bought
        // screen's egg and play are done.
        m.ShowBoughtCharacterScreen("knight");
        m.ShowHatchCharacterScreen(false);
        Assert.Equal("BoughtCharacterUnlockScreen", Game.CurrentMenu(m));
        Assert.False(m.hatchCharPanel.gameObject.activeSelf);
        Game.Do(Egg, "wait 1", Play, "wait 1");
        Assert.True(m.hatchCharPanel.gameObject.activeSelf);
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Game.Do(Egg, "wait 1", "click HatchCharacterPanel.Close");
        Assert.Empty(m.GiftBoxMenuList);
        // Three characters are unlocked: the default one, the Knight and the one from the hatch
        // panel.
        Assert.Equal(3, SaveData.CharactersUnlocked);
    }

    [Theory]
    [InlineData(0, 0, "death", "skelaton")]
    [InlineData(5, 0, "knight", "mimic")]
    public void TrialCandidates(int bestPumpkin, int bestFantasy, string first, string second)
    {
        Game.Reset();
        SaveData.BestPumpkinScore = bestPumpkin;
        SaveData.BestMedievalScore = bestFantasy;
        MenuManager m = Title(AllBut(first, second, Game.Id("shark")));
        Game.Do("click StartScreen.TryBtnPressed");
        // The trial offers the two candidates for the given best scores, then Shark, because only
        // those three are locked.
        Assert.Equal(new[] { first, second, Game.Id("shark") }, (string[])Field(m.startScreen.tryPanel, "characterIds"));
    }

    /// <summary>
    /// The deal is active with 270 seconds, 1 hour since it began and up to 2 pack characters
    /// owned. 269 seconds, 25 hours or all 3 characters make it inactive.
    /// </summary>
    [Theory]
    [InlineData(270, 1, 0, true)]
    [InlineData(270, 1, 2, true)]
    [InlineData(269, 1, 0, false)]
    [InlineData(270, 25, 0, false)]
    [InlineData(270, 1, 3, false)]
    public void StarterDealConditions(int seconds, int hoursAgo, int packUnlocked, bool active)
    {
        Game.Reset();
        SaveData.SecondsToShowStarterPack = seconds;
        SaveData.StarterPackStartDate = DateTime.Now.AddHours(-hoursAgo);
        MenuManager m = Title(Pack.Take(packUnlocked).ToArray());
        Assert.Equal(active, m.sps.StarterDealActive());
        Game.Do("click StartScreen.CharacterBtn_OnClick");
        Assert.Equal(active, m.sps.gameObject.activeSelf);
    }

    [Theory]
    [InlineData("$4.99", "$49.90")]
    [InlineData("£19.99", "£199.90")]
    [InlineData("4,99 €", null)]
    public void StarterPriceText(string price, string old)
    {
        Game.Reset();
        SaveData.SecondsToShowStarterPack = 270;
        SaveData.StarterPackStartDate = DateTime.Now;
        MenuManager m = Title();
        m.sps.IAPDetails.Price = price;
        string s = Game.Do("click StartScreen.CharacterBtn_OnClick", "screen");
        // The new price appears twice. $4.99 gives an old price of $49.90 and £19.99 gives
        // £199.90, while "4,99 €" shows no old price.
        Assert.Equal(2, s.Split("newPriceText: " + price).Length - 1);
        if (old == null) Assert.DoesNotContain("oldPriceText", s);
        else Assert.Equal(2, s.Split("oldPriceText: " + old).Length - 1);
    }

    [Fact]
    public void DefaultCharacterCountsAsUnlocked()
    {
        Game.Reset();
        MenuManager m = Game.StartMain();
        // On a fresh save the default character counts as unlocked without ever being bought.
        Assert.True(SaveData.CharacterUnlocked("unlockeddefault"));
        Assert.Equal("unlockeddefault", Player(m));
        SaveData.UnlockCharacter(Game.Id("shark"));
        // One unlock on top of the default character makes the count 2.
        Assert.Equal(2, SaveData.CharactersUnlocked);
    }
}
