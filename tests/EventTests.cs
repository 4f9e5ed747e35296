/*
 * Exercises the monthly event screen end to end through the Game harness. Most tests reset the
 * save and statics, seed SaveData, build Main with Game.StartMain, then drive it with text
 * commands such as clicks, waits and pause through Game.Do. They check SaveData, raw PlayerPrefs
 * strings, the captured console log and private UI fields read by reflection. SaveData and the log
 * are static and shared, so each scenario depends on the Game.Reset at its start, and the closing
 * "Exception" checks cover everything logged since that reset.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EventTests
{
    /// <summary>
    /// Reads an instance field, public or not, by name from the runtime type of o and casts it to
    /// T. If the name is wrong, GetField returns null and the GetValue call throws instead of
    /// returning a default.
    /// </summary>
    static T F<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    /// <summary>
    /// Gives whole seconds since 1970-01-01, the unit the scheduled notices' time is compared in.
    /// DateTime subtraction ignores Kind, so a local time yields local seconds, and the cast
    /// truncates any fraction.
    /// </summary>
    static int Secs(DateTime d) { return (int)(d - new DateTime(1970, 1, 1)).TotalSeconds; }

    // A played save (after Game.Reset) with an event running since hoursAgo and this score.
    static MenuManager Running(double hoursAgo, long score)
    {
        Game.PlayedBefore();
        SaveData.MonthlyEventActive = true;
        SaveData.MonthlyEventNumber = 1;
        // The start is local time, so Running(721, …) puts the start one hour before the 720-hour
        // end that the buffer tests assume.
        SaveData.MonthlyEventStartDate = DateTime.Now.AddHours(-hoursAgo);
        SaveData.MonthlyEventScore = score;
        // StartMain has already run Main's load, so start-up effects such as ending the event or
        // granting a token have happened before the caller asserts.
        return Game.StartMain();
    }

    [Fact]
    public void EventsPageOpensByItselfAfterAPlayAndStartsAnEvent()
    {
        Game.Reset();
        // One play but HasSeenEventsPage left false is the condition under which Main is expected
        // to open the events page itself and start event 1.
        SaveData.TotalPlays = 1;
        MenuManager m = Game.StartMain();
        Assert.Equal("MonthlyEvent", Game.CurrentMenu(m));
        Assert.True(SaveData.HasSeenEventsPage && SaveData.MonthlyEventActive);
        string s = Game.Do("wait 0.1", "screen");
        // The "screen" command dumps text fields as "fieldName: text", so each entry pins both the
        // field and what it shows.
        foreach (string t in new[] { "eventNumberText: Event 1 of 4", "eventScoreText: 0", "timeRemainingNumberText: 30", "timeRemainingTextText: Days Left", "nextMilestoneText: 50M", "scoreRequiredText: 50M" })
            Assert.Contains(t, s);
        Assert.Equal(0f, F<Image>(m.monthlyEvent, "ScoreBarFill").fillAmount);
        // Closing and reopening from the start screen must keep event number 1, so a second visit
        // does not start another event.
        Game.Do("click MonthlyEvent.Close_OnClick", "click StartScreen.GoToEvents");
        Assert.Equal("MonthlyEvent", Game.CurrentMenu(m));
        Assert.Equal(1, SaveData.MonthlyEventNumber);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Theory]
    [InlineData(2592000, 30, "Days Left")]
    [InlineData(9000, 3, "Hours Left")]
    [InlineData(150, 3, "Minutes Left")]
    [InlineData(20, 20, "Seconds Left")]
    public void CountdownShowsTheTimeLeftInItsLargestUnit(int secondsLeft, int number, string unit)
    {
        Game.Reset();
        // Backs the start off so that secondsLeft remain of a 720-hour event; for 9000 the start
        // is 717.5 hours ago, leaving 2.5 hours, expected as 3 Hours Left.
        MenuManager m = Running(720 - secondsLeft / 3600.0, 0);
        Game.Do("click StartScreen.GoToEvents", "wait 0.1");
        Assert.Equal(unit, F<TextMeshProUGUI>(m.monthlyEvent, "timeRemainingTextText").text);
        // The range also accepts one below the expected number, e.g. 29 or 30 for the full 30
        // days.
        Assert.InRange(int.Parse(F<TextMeshProUGUI>(m.monthlyEvent, "timeRemainingNumberText").text), number - 1, number);
    }

    [Fact]
    public void CollectButtonFliesCoinsThenJuiceThenOpensTheHatch()
    {
        Game.Reset();
        // A score of 1,000,000,000 reaches every tier (see the theory further down), so collecting
        // is limited only by which tiers are already claimed.
        MenuManager m = Running(1, 1000000000);
        GameObject blocker = F<GameObject>(m.monthlyEvent, "blocker");
        Game.Do("click StartScreen.GoToEvents", "click MonthlyEvent.CollectReward_OnClick", "wait 0.5");
        Assert.True(blocker.activeSelf);
        // Half a second into the flight only part of the 500 coins has landed, always in steps of
        // 50, while the saved Coins key is still 0 until the flight ends.
        Assert.InRange(SaveData.Coins, 50, 450);
        Assert.Equal(0, SaveData.Coins % 50);
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Game.Do("wait 2");
        Assert.False(blocker.activeSelf);
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        Game.Do("click MonthlyEvent.CollectReward_OnClick", "wait 0.7");
        // The second tier's juice also arrives one at a time: 1 to 4 partway, 5 after the
        // animation.
        Assert.InRange(SaveData.RampageJuices, 1, 4);
        Game.Do("wait 3", "click MonthlyEvent.CollectReward_OnClick");
        Assert.Equal(5, SaveData.RampageJuices);
        Assert.True(m.hatchCharPanel.gameObject.activeSelf);
        // Three clicks claimed tiers 0 to 2; the stored flags are comma-joined bool text.
        Assert.Equal("True,True,True,False", PlayerPrefs.GetString("MonthlyEventRewardsCollected"));

        // The egg's Play takes the hatch off the gift queue and the overlay with it.
        Game.Do("click BoughtCharacterUnlockScreen.TouchArea_OnClick", "wait 1", "click BoughtCharacterUnlockScreen.PlayBtn_OnClick", "wait 0.1");
        Assert.False(m.hatchCharPanel.gameObject.activeSelf);
        Assert.Empty(m.GiftBoxMenuList);
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void FourthTierGivesADragonAndStartsTheBufferNow()
    {
        Game.Reset();
        // With the first three tiers marked collected, a single collect click claims the fourth.
        SaveData.MonthlyEventRewardsCollected = new[] { true, true, true, false };
        MenuManager m = Running(1, 1000000000);
        MonthlyEvent e = m.monthlyEvent;
        Game.Do("click StartScreen.GoToEvents", "click MonthlyEvent.CollectReward_OnClick", "wait 0.1");
        Assert.Equal("BoughtCharacterUnlockScreen", Game.CurrentMenu(m));
        Game.Do("click BoughtCharacterUnlockScreen.TouchArea_OnClick");
        // Exactly one of the event's dragon reference names must now count as unlocked.
        Assert.Single(e.dragonUnlockRefNames, SaveData.CharacterUnlocked);
        Assert.False(SaveData.MonthlyEventActive);
        Assert.True(SaveData.MonthlyEventInBuffer);
        // The buffer start is the claim moment, within 3 seconds of now, not the event's scheduled
        // end.
        Assert.InRange((DateTime.Now - SaveData.MonthlyEventBufferStartDate).TotalSeconds, 0, 3);
        Assert.True(F<GameObject>(e, "bufferPanel").activeSelf);
        Assert.StartsWith("EVENT HAS ENDED!", F<TextMeshProUGUI>(e, "eventEndedText").text);
        Assert.False(F<Button>(e, "startEventButton").gameObject.activeSelf);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void EventThatRanOutClosedGivesATokenAndTheBufferClaimsAndSellsEggs()
    {
        Game.Reset();
        // Starting 721 hours ago ends the event during load; the token is asserted before any
        // click.
        MenuManager m = Running(721, 600000000);
        MonthlyEvent e = m.monthlyEvent;
        Assert.Equal(1, SaveData.DragonUnlockTokens);
        Game.Do("click StartScreen.GoToEvents", "wait 0.1", "click MonthlyEvent.CollectUnclaimedRewards_OnClick");
        // Claiming unclaimed rewards with a 600,000,000 score pays the first three tiers at once:
        // 500 coins, 5 juices and the hatch.
        Assert.Equal(500, SaveData.Coins);
        Assert.Equal(5, SaveData.RampageJuices);
        Assert.True(m.hatchCharPanel.gameObject.activeSelf);
        Assert.Equal("True,True,True,False", PlayerPrefs.GetString("MonthlyEventRewardsCollected"));
        Game.Do("click HatchCharacterPanel.Close", "wait 0.1");
        Assert.True(F<GameObject>(e, "bufferDragonUnlockHolder").activeSelf);
        Game.Do("click MonthlyEvent.OpenDragonEggWindow_OnClick");
        Assert.Equal("Purchase a Dragon Egg for $1.99", F<TextMeshProUGUI>(e, "dragonEggBuyText").text);
        GameObject window = F<GameObject>(e, "dragonEggWindow");
        // Game.Do returns only the log written during this call; with the fake billing not set to
        // paid the purchase logs "unpaid" and the window stays open.
        Assert.Contains("unpaid", Game.Do("click MonthlyEvent.PurchaseDragonEgg_OnClick"));
        Assert.True(window.activeSelf);
        // Once billing answers paid, the purchase spends the token, closes the window and shows a
        // dragon unlock.
        AVAndroidInterface.Billing.AnswerPaid = true;
        Game.Do("click MonthlyEvent.PurchaseDragonEgg_OnClick");
        Assert.Equal("BoughtCharacterUnlockScreen", Game.CurrentMenu(m));
        Assert.True(m.boughtCharacterScreen.isDragon);
        Assert.Equal(0, SaveData.DragonUnlockTokens);
        Assert.False(window.activeSelf);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void WithEveryDragonUnlockedTheAlternateRewardsShow()
    {
        Game.Reset();
        // Setting the four per-colour unlock keys marks every dragon as owned before Main loads.
        foreach (string colour in new[] { "red", "green", "blue", "gold" })
            PlayerPrefs.SetInt("CharacterUnlockeddragon" + colour, 1);
        SaveData.DragonUnlockTokens = 1;
        MenuManager m = Running(1, 0);
        Game.Do("click StartScreen.GoToEvents");
        MonthlyEvent.MilestoneRewards last = F<MonthlyEvent.MilestoneRewards>(m.monthlyEvent, "milestone3");
        Assert.True(last.altRewardHolder.activeSelf);
        Assert.False(last.rewardHolder.activeSelf);
        // With all dragons owned, the last milestone shows its alternate holder and the first
        // alternate amount reads "x2K"; the pre-set token is used up as well.
        Assert.Equal("x2K", last.alternateRewards[0].rewardAmountText.text);
        Assert.Equal(0, SaveData.DragonUnlockTokens);
    }

    [Fact]
    public void BufferEndShowsTheStartButtonAndCheatAndCloseWork()
    {
        Game.Reset();
        Game.PlayedBefore();
        SaveData.MonthlyEventInBuffer = true;
        // Buffer started 71 hours ago, so one hour of its 72 remains and the start button must
        // stay hidden.
        SaveData.MonthlyEventBufferStartDate = DateTime.Now.AddHours(-71);
        SaveData.MonthlyEventScore = 600000000;
        SaveData.MonthlyEventRewardsCollected = new[] { true, false, false, false };
        MenuManager m = Game.StartMain();
        MonthlyEvent e = m.monthlyEvent;
        GameObject panel = F<GameObject>(e, "bufferPanel"), start = F<Button>(e, "startEventButton").gameObject;
        Game.Do("click StartScreen.GoToEvents", "wait 0.1");
        Assert.True(panel.activeSelf && !start.activeSelf);
        // The buffer's saved start moves back past its end; the screen reads its dates in MyStart.
        SaveData.MonthlyEventBufferStartDate = DateTime.Now.AddHours(-73);
        e.MyStart();
        Game.Do("wait 0.1");
        Assert.Equal(0, SaveData.MonthlyEventScore);
        Assert.Equal("False,False,False,False", PlayerPrefs.GetString("MonthlyEventRewardsCollected"));
        Assert.True(start.activeSelf && !panel.activeSelf);
        // Seeding Unity's Random makes the ten cheat clicks repeatable between runs.
        UnityEngine.Random.InitState(3);
        string log = Game.Do(Enumerable.Repeat("click MonthlyEvent.JonathansCheatButton_OnClick", 10).ToArray());
        int stops = Regex.Matches(log, "Stop Cheating").Count;
        Assert.InRange(stops, 1, 9);
        // Each click either logs "Stop Cheating" or adds 10,000,000; with 3 stops the score is 7 ×
        // 10,000,000 = 70,000,000, and the 1–9 range proves both outcomes happened.
        Assert.Equal((10 - stops) * 10000000L, SaveData.MonthlyEventScore);
        Game.Do("click MonthlyEvent.Close_OnClick");
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Theory]
    [InlineData(12)]
    [InlineData(3)]
    public void PauseSavesCoinsAndSchedulesNoticesAndResumeCancelsThem(int expireHour)
    {
        Game.Reset();
        Game.PlayedBefore();
        // expire is today at expireHour, pushed to tomorrow when it is more than 50 minutes in the
        // past, e.g. 03:00 seen at 10:00 becomes tomorrow 03:00.
        DateTime now = DateTime.Now, expire = now.Date.AddHours(expireHour);
        if (expire < now.AddMinutes(-50)) expire = expire.AddDays(1);
        SaveData.GiftCount = 3;
        SaveData.SecondsToShowStarterPack = 270;
        // The starter pack starts 23 hours before expire.
        SaveData.StarterPackStartDate = expire.AddHours(-23);
        SaveData.MonthlyEventActive = true;
        // The event started 10 hours before today's midnight; notice times below are offsets from
        // this start.
        DateTime start = now.Date.AddHours(-10);
        SaveData.MonthlyEventStartDate = start;
        Game.StartMain();
        SaveData.Coins = 77;
        Game.Do("pause");
        // s is the fake's live list, so the emptiness check after resume reads the same object.
        var s = AVAndroidInterface.Notification.Scheduled;
        Assert.Equal(77, PlayerPrefs.GetInt("Coins"));
        Assert.Contains("Free Gift", s[0].text);
        if (expireHour == 12) Assert.Equal(Secs(expire), s[2].time);
        else if (now.Hour < 22) Assert.Equal(Secs(now.Date.AddHours(22)), s[1].time);
        Assert.Equal(expireHour == 3 && now.Hour >= 22 ? 3 : 4, s.Count);
        Assert.Equal(Secs(start.AddHours(716)), s[3].time);
        Assert.Equal(Secs(start.AddHours(792)), s[4].time);
        Game.Do("resume");
        Assert.Empty(s);
    }

    [Theory]
    [InlineData(49999999, "False,False,False,False", "False,False,False,False", -1)]
    [InlineData(200000000, "False,False,False,False", "True,True,False,False", 0)]
    [InlineData(1000000000, "True,False,False,False", "False,True,True,True", 1)]
    public void ScoreMarksTiersReadyAndTheLowestUnclaimedComesFirst(long score, string collected, string ready, int first)
    {
        Game.Reset();
        SaveData.MonthlyEventScore = score;
        PlayerPrefs.SetString("MonthlyEventRewardsCollected", collected);
        // A bare MonthlyEvent is enough: GetRewardAvailable returns the lowest ready, unclaimed
        // tier or -1. For 200,000,000 with nothing claimed, tiers 0 and 1 are ready, giving 0;
        // 49,999,999 is one short of the first 50M milestone, giving -1.
        Assert.Equal(first, new GameObject("e").AddComponent<MonthlyEvent>().GetRewardAvailable());
        // A claimed tier is not reported as ready: with tier 0 claimed and 1,000,000,000, only
        // tiers 1 to 3 are ready.
        Assert.Equal(ready, string.Join(",", SaveData.MonthlyEventRewardsReadyToCollect));
    }

    [Fact]
    public void SaveArraysAreFourFlagsAsCommaText()
    {
        Game.Reset();
        // An empty save yields four false flags, not an empty array.
        Assert.Equal(new bool[4], SaveData.MonthlyEventRewardsReadyToCollect);
        SaveData.MonthlyEventRewardsCollected = new[] { true, false, true, false };
        // The setter for one index rewrites the whole comma text, keeping the other three flags.
        SaveData.MonthlyEventRewardsCollected_SET(1, true);
        Assert.Equal("True,True,True,False", PlayerPrefs.GetString("MonthlyEventRewardsCollected"));
        Assert.Equal(new[] { true, true, true, false }, SaveData.MonthlyEventRewardsCollected);
    }

    [Theory]
    [InlineData(719, false, 0)]
    [InlineData(721, true, 720)]
    [InlineData(800, false, -1)]
    public void BufferRunsSeventyTwoHoursFromTheEventEnd(double hoursAgo, bool inBuffer, int bufferFromStart)
    {
        Game.Reset();
        MenuManager m = Running(hoursAgo, 600000000);
        DateTime start = SaveData.MonthlyEventStartDate;
        Assert.Equal(inBuffer, SaveData.MonthlyEventInBuffer);
        // 720 hours is the event length and 792 the end of the 72-hour buffer: 719 is still
        // active, 721 is buffering and 800 has reset the score.
        Assert.Equal(hoursAgo < 720, SaveData.MonthlyEventActive);
        Assert.Equal(hoursAgo < 792 ? 600000000 : 0, SaveData.MonthlyEventScore);
        if (bufferFromStart > 0)
        {
            Assert.Equal(start.AddHours(bufferFromStart), SaveData.MonthlyEventBufferStartDate);
            // Newlines become colons so the countdown can be matched; just under 71 hours left
            // shows as 2 days, 22 hours, 59 minutes.
            Assert.Contains(":02:22:59:", F<TextMeshProUGUI>(m.monthlyEvent, "eventEndedText").text.Replace("\n", ":"));
        }
        else
        {
            // With no buffer the start date keeps DateTime's default, year 1.
            Assert.True(SaveData.MonthlyEventBufferStartDate.Year < 2000);
        }
    }

    [Theory]
    [InlineData(23, 30, true)]
    [InlineData(3, 0, true)]
    [InlineData(22, 0, true)]
    [InlineData(8, 0, true)]
    [InlineData(12, 0, false)]
    [InlineData(21, 59, false)]
    public void NightWindowWrapsPastMidnight(int hour, int minute, bool inside)
    {
        MethodInfo f = typeof(MenuManager).GetMethod("HasFallenInTimespan", BindingFlags.Instance | BindingFlags.NonPublic);
        // An uninitialised MenuManager skips constructors and Unity set-up, which the private
        // range check does not need.
        object mm = RuntimeHelpers.GetUninitializedObject(typeof(MenuManager));
        // The 22:00–08:00 window wraps past midnight: 23:30 and 03:00 are inside, both ends count
        // as inside, and 21:59 and 12:00 are outside.
        Assert.Equal(inside, f.Invoke(mm, new object[] { new TimeSpan(hour, minute, 0), new TimeSpan(22, 0, 0), new TimeSpan(8, 0, 0) }));
    }
}
