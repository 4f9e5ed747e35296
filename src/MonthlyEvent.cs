using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Screen for a 30-day score event followed by a 72-hour claim period. Milestone progress, reward
/// state and the event dates live in SaveData, so the event keeps running while the app is closed.
/// </summary>
public class MonthlyEvent : Menu
{
    #region Reward Struct

    /// <summary>
    /// One milestone's UI and prize list. Alternate rewards take over only when hasAlternateRewards
    /// is set and every dragon is unlocked.
    /// </summary>
    [System.Serializable]
    public class MilestoneRewards
    {
        [System.Serializable]
        public class Rewards
        {
            /// <summary>
            /// The enum value also indexes rewardSprites, so the sprite order must match
            /// RewardTypes.
            /// </summary>
            public RewardTypes rewardType;
            /// <summary>
            /// Coins and juice count units, eggs count hatch screens. A DragonEgg entry gives one
            /// dragon whatever the amount.
            /// </summary>
            public int rewardAmounts;
            public TextMeshProUGUI rewardAmountText;
            public Image rewardImage;
        }

        public TextMeshProUGUI scoreNeededText;              // The text to tell how much score is needed for the reward.

        public Image completeimage;

        public Image rewardHolderImage;
        public Rewards[] rewards;

        public bool hasAlternateRewards;
        public Rewards[] alternateRewards;
        public GameObject rewardHolder;
        public GameObject altRewardHolder;
    }

    /// <summary>
    /// Values 0 to 3 index rewardSprites, so a new type needs a new sprite at the matching index.
    /// </summary>
    public enum RewardTypes
    {
        Coins = 0,
        RampageJuice = 1,
        MonsterEgg = 2,
        DragonEgg = 3
    }

    #endregion

    public Sprite[] rewardSprites;

    #region Main Menu 

    #region UI Elements
    [SerializeField]
    private TextMeshProUGUI eventScoreText;               // The score for the event.

    [SerializeField]
    private TextMeshProUGUI timeRemainingNumberText;      // The time remaining for the event.

    [SerializeField]
    private TextMeshProUGUI timeRemainingTextText;        // The time remaining for the event.

    [SerializeField]
    private TextMeshProUGUI eventNumberText;              // The number of event this is. 1/4 or 4/4 etc etc.

    [SerializeField]
    private TextMeshProUGUI scoreRequiredText;            // The score required for the next reward.

    [SerializeField]
    private TextMeshProUGUI noRewardText; // The text for no picking up a reward.

    [SerializeField]
    private TextMeshProUGUI prizesText;   // The text that displays the prizes for the event on the main event screen.

    [SerializeField]
    private TextMeshProUGUI eventEndedText; // The text that displays the event has ended in the buffer period.

    [SerializeField]
    private TextMeshProUGUI dragonEggBuyText; // The text that displays purchase a dragon egg for the $ amount.

    [SerializeField]
    private TextMeshProUGUI nextMilestoneText; // The text to show the score for the next milestone.

    [SerializeField]
    private Image ScoreBarFill;           // The image fill amount for the progress bar.

    [SerializeField]
    private Image coinImage;              // The coin game object to spawn when player collects a coin prize.

    [SerializeField]
    private Image juiceImage;             // The coin game object to spawn when player collects a rampage prize.

    [SerializeField]
    private Sprite rewardHolderGreen;     // The achieved reward holder sprite

    [SerializeField]
    private Sprite rewardHolderRed;       // The not yet achieved reward holder sprite

    [SerializeField]
    private Button startEventButton;      // The button to start the 30 day event.

    [SerializeField]
    private Button collectRewardButton;   // The button object to collect the reward.

    [SerializeField]
    private Button unlockDragonButton;    // The button object to open the dragon purchase window.

    [SerializeField]
    private Button collectUnclaimedRewardButton;  // The button to collect all unclaimed rewards from buffer period.
    #endregion

    #region Dragons and Buffer
    public string[] dragonUnlockRefNames; // The reference name of the dragons.

    [SerializeField]
    private PlayerController[] dragonControllers; // The dragon controllers to access the IAP Details of each egg.

    [SerializeField]
    private GameObject bufferPanel;    // The panel that is seen during the 72hr buffer period.

    [SerializeField]
    private GameObject dragonEggWindow;   // The window for the dragon egg purchase.

    [SerializeField]
    private GameObject bufferDragonUnlockHolder; // The button to open the dragon egg window in the buffer window.

    [SerializeField]
    private GameObject coinDestination;   // The game object representing the coin destination. (coin wallet on main menu)

    [SerializeField]
    private GameObject blocker;           // The game object to block the player from exiting while in the middle of animations.

    [SerializeField]
    private GameObject[] bufferDisableItems; // The game objects to disable during the start of the buffer to prevent
                                             //  starting the event in the middle of the buffer and causing issues.
    #endregion

    #region Milestone Rewards
    [Header("__________ Milestone Rewards __________")]

    [SerializeField]
    private MilestoneRewards milestone0;

    [SerializeField]
    private MilestoneRewards milestone1;

    [SerializeField]
    private MilestoneRewards milestone2;

    [SerializeField]
    private MilestoneRewards milestone3;

    #endregion

    // Eventscore milestones.
    private long[] EventScoreMilestones = { 50000000, 200000000, 500000000, 1000000000 };

    // The milestone classes to store rewards. 
    private List<MilestoneRewards> milestones = new List<MilestoneRewards>();

    // Use alternate rewards if player has unlocked all dragons.
    private bool useAlternateRewards = false;

    /// <summary>
    /// Nothing in this screen reads or sets this flag.
    /// </summary>
    private bool hasAlreadyCheated = false;

    // The local start and end date for the 30 day event.
    private DateTime startDate;

    // The local start and end date for the buffer period.
    private DateTime endDate;

    // Time for when the buffer period is planning to start.
    private DateTime bufferStartDate;

    // Time for when the buffer period is planning to end.
    private DateTime bufferEndDate;

    // Keep track of any running coroutines about awarding coins / rampage juice. Prevent from starting next coroutine.
    private List<bool> runningRoutines = new List<bool>();

    /// <summary>
    /// Holds the buffer coroutine. A non-null value stops Countdown from starting a second buffer
    /// countdown.
    /// </summary>
    private IEnumerator startBuffer;
    #endregion

    #region Unity Functions

    public override void MyStart()
    {
        // The base setup runs before the dragon count is rebuilt.
        base.MyStart();

        // Reset and refresh the DragonsUnlocked count on startup.
        SaveData.DragonsUnlocked = 0;
        // The count is rebuilt from the unlock flags at startup, so increments made elsewhere
        // never pile up across sessions.
        foreach(string s in dragonUnlockRefNames)
            if (SaveData.CharacterUnlocked(s))
                SaveData.DragonsUnlocked++;

        // Add to the list of reward milestones.

        milestones.Clear();

        // The list order must follow EventScoreMilestones, because index i of both arrays means
        // the same tier.
        milestones.Add(milestone0);
        milestones.Add(milestone1);
        milestones.Add(milestone2);
        milestones.Add(milestone3);

        // Set the dates based on save data.
        startDate = SaveData.MonthlyEventStartDate;
        // 720 hours is 30 days, measured from the saved start, so time spent with the app closed
        // still counts.
        endDate = startDate.AddHours(SaveData.MonthlyEventLength);

        bufferStartDate = SaveData.MonthlyEventBufferStartDate;
        // The buffer always lasts 72 hours from its saved start.
        bufferEndDate = bufferStartDate.AddHours(SaveData.MonthlyEventBufferLength);

        if (SaveData.AllDragonsUnlocked)
            SaveData.DragonUnlockTokens = 0;

        // Countdown also starts the buffer countdown when the event ran out while the app was
        // closed.
        StartCoroutine(Countdown());
    }



    public override void MyEnable()
    { 
         // Just in case if the scene started from menu scene.
        milestones.Clear();
 
        // Filled again here because MyEnable may run before MyStart has filled the list.
        milestones.Add(milestone0);
        milestones.Add(milestone1);
        milestones.Add(milestone2);
        milestones.Add(milestone3);

        base.MyEnable();

        if (SaveData.AllDragonsUnlocked)
            SaveData.DragonUnlockTokens = 0;  // Unlock tokens are not required if all 4 dragons are unlocked.

        // If all dragons are unlocked then use alternate rewards list.
        useAlternateRewards = SaveData.AllDragonsUnlocked;

        // Check for any milestones that have been reached.
        MilestoneCheck();

        // If an event is not running then kick off a new one after opening the event page.
        // This is because we are also tracking time the app was closed.
        if (SaveData.MonthlyEventActive == false && SaveData.MonthlyEventInBuffer == false)
        {
            // Starts the next event the first time the page opens after an event and its buffer
            // are both over. This also plays a click sound.
            StartEvent_OnClick();
        }

        // Refreshes the UI after the milestone check, so rewards reached while the page was closed
        // show up.
        SetCollectionWindow();

        // Page has been shown. Turn off notification if player saw this page.
        SaveData.HasSeenEventsPage = true;
         
    }

    IEnumerator Countdown()
    {
        // Worked once before the loop so an event that has already ended skips the loop.
        TimeSpan ts = endDate - DateTime.Now;

        while (ts.TotalSeconds > 0)
        {
            ts = endDate - DateTime.Now;
                    
            // Checked again because the time can run out between the loop test and this frame.
            if (ts.TotalSeconds > 0)
                if (ts.Days > 0)
                {
                    // Adds 1 so the number counts partial units. With 2 days 5 hours left it shows
                    // "03 Days Left", and 30 minutes left shows "31 Minutes Left".
                    timeRemainingNumberText.text = (ts.Days + 1).ToString("##00");   
                    timeRemainingTextText.text = "Days Left";               
                }
                else if (ts.Hours > 0)
                {
                    timeRemainingNumberText.text = (ts.Hours + 1).ToString("##00");
                    timeRemainingTextText.text = "Hours Left";
                }
                else if (ts.Minutes > 0)
                {
                    timeRemainingNumberText.text = (ts.Minutes + 1).ToString("##00");
                    timeRemainingTextText.text = "Minutes Left";                                 
                }
                else
                {
                    timeRemainingNumberText.text = (ts.Seconds + 1).ToString("##00");
                    timeRemainingTextText.text = "Seconds Left";
                }

            // Updates once per frame while the page is active.
            yield return null;
        }

        // Countdown finished. Time out.
        timeRemainingNumberText.text = "30";
        // This text also shows when the countdown ends during the buffer, before the buffer panel
        // covers it.
        timeRemainingTextText.text = "Days Left";

        // After 30 days passed, if player is still in the page, turn off event and wait for next event to turn on.
        if (SaveData.MonthlyEventActive == true)
        {
            // Both flags go false so that the block below does not treat the buffer as already
            // running.
            SaveData.MonthlyEventActive = false;
            SaveData.MonthlyEventInBuffer = false;

            int rand = -1;
            // Grants one dragon purchase token per finished event, but only if a locked dragon is
            // found.
            CheckDragonsUnlocked(ref rand,
            () =>
            {
                SaveData.DragonUnlockTokens++;
            }
            );


            // Clear the buffer routine so the buffer countdown is started below.
            startBuffer = null;   
        }

        // Starts the buffer only if none is running. A buffer start year before 2000 means the
        // 1806 sentinel set by BufferCountdown and CollectReward_OnClick, so no buffer has started
        // yet.
        if (startBuffer == null)
            if (SaveData.MonthlyEventInBuffer || SaveData.MonthlyEventBufferStartDate.Year < 2000)
            {
                // If passed event date but still not in buffer, then the alloted countdown time ran out
                //  while app was closed. So force start the buffer countdown.

                if (SaveData.MonthlyEventInBuffer == false)
                {
                    // The buffer is dated from the event end, not from now, so time passed while
                    // the app was closed counts against the 72 hours.
                    SaveData.MonthlyEventBufferStartDate = endDate;
                    bufferStartDate = SaveData.MonthlyEventBufferStartDate;
                    bufferEndDate = bufferStartDate.AddHours(SaveData.MonthlyEventBufferLength);

                    SaveData.MonthlyEventInBuffer = true;
                }

                startBuffer = BufferCountdown();
                StartCoroutine(startBuffer);
            }
    }


    IEnumerator BufferCountdown()
    {
        // If the buffer has already expired, the loop is skipped and the event is reset at once.
        TimeSpan ts = bufferEndDate - DateTime.Now;

        while (ts.TotalSeconds > 0)
        {
            ts = bufferEndDate - DateTime.Now;

            if (ts.TotalSeconds > 0)
            {
                // These are set every frame so the buttons follow rewards and tokens as they
                // change.
                bufferPanel.SetActive(true);

                // Shows the button while any reached milestone is still unclaimed.
                // GetRewardAvailable also runs the milestone check each frame.
                collectUnclaimedRewardButton.gameObject.SetActive(GetRewardAvailable() >= 0);
                // The dragon offer shows only when there is nothing left to claim.
                bufferDragonUnlockHolder.SetActive(!collectUnclaimedRewardButton.gameObject.activeInHierarchy
                                                   && SaveData.DragonUnlockTokens > 0);

                // Hides the controls that could start a new event in the middle of the buffer.
                foreach (GameObject go in bufferDisableItems)
                    go.SetActive(false);

                // Update the countdown of the buffer.
                eventEndedText.text = string.Format("EVENT HAS ENDED!\nThe next event will start in:\n{0}:{1}:{2}:{3}",
                                                                                       ts.Days.ToString("##00"), 
                                                                                       ts.Hours.ToString("##00"), 
                                                                                       ts.Minutes.ToString("##00"),
                                                                                       ts.Seconds.ToString("##00"));
            }

            yield return null;
        }

        // Skipped if the flag was already cleared. Otherwise the score and reward flags are wiped
        // before the next event.
        if (SaveData.MonthlyEventInBuffer)
            ResetEvent();

        // Countdown finished. Buffer period ends.
        SaveData.MonthlyEventInBuffer = false;
        bufferPanel.SetActive(false);

        foreach (GameObject go in bufferDisableItems)
            go.SetActive(true);

        // The 1806 date is the "no buffer" sentinel that Countdown checks with its
        // year-before-2000 test.
        SaveData.MonthlyEventBufferStartDate = new DateTime(1806, 6, 6);

        // Event is neither active nor in buffer, so this shows the start button.
        SetCollectionWindow();
    }
    #endregion

    /// <summary>
    /// The blocker stays up while any coin or juice animation routine is still queued.
    /// </summary>
    private void Update()
    {
        // When event page is open and a coroutine is going, disable exit button.
        // Check on the event page if animation are in the middle of happening.
        // Prevent user from exiting until animation is complete.
        if (Panel.activeInHierarchy && RunningRoutine())
        {
            blocker.SetActive(true);
        }
        else
        {
            blocker.SetActive(false);
        }
    }

    #region Event Collection Window

    // Reset all event collection data.
    private void ResetEvent()
    {
        // Both reward arrays are rebuilt with 4 entries, one per milestone.
        SaveData.MonthlyEventScore = 0;
        SaveData.MonthlyEventRewardsReadyToCollect = new bool[4];
        SaveData.MonthlyEventRewardsCollected = new bool[4];
    }

    // Test button that may add 10 million to the event score.
    public void JonathansCheatButton_OnClick()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.uiClick);

        // 6 in 10 chance to add 10 million to event score. 
        int rand = UnityEngine.Random.Range(0, 10);

        // Range(0, 10) returns 0 to 9, so values 0 to 5 give the 6 in 10 chance.
        if (rand < 6)
        {
            SaveData.MonthlyEventScore += 10000000;
            SetCollectionWindow();
        }
        else
        {
            AVMsgBox.Show("Cheater", "Stop Cheating", AVMsgBoxType.OK);
        }
    }

    // On closing the event collection window.
    public void Close_OnClick()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.uiClick);

        MenuManager.Instance.GoToPreviousMenu();
    }

    // Open the dragon egg purchase window.
    public void OpenDragonEggWindow_OnClick()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.uiClick);

        dragonEggWindow.SetActive(true);
        // Every egg is assumed to cost the same, so the first controller's price is shown.
        dragonEggBuyText.text = "Purchase a Dragon Egg for " + dragonControllers[0].IAPDetails.Price;
    }

    // Close the dragon egg purchase window.
    public void CloseDragonEggWindow_OnClick()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.uiClick);

        dragonEggWindow.SetActive(false);
    }

    // Purchase what the dragon egg button says. Dragon egg.
    public void PurchaseDragonEgg_OnClick()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.uiClick);

        int rand = -1;
        // Picks a locked dragon at random. The lambdas capture rand after it is set.
        CheckDragonsUnlocked(ref rand,
        () =>
        {
            // Clears earlier delegates so one purchase does not unlock several dragons.
            dragonControllers[rand].IAPDetails.OnBought = null; // Remove any added plugin interface delegates.

            // Add listener to the providing a dragon if confirmed purchase.
            dragonControllers[rand].IAPDetails.OnBought += () =>
            {
                // Runs only once the billing plugin confirms the purchase.
                Debug.Log("MonthlyEvent:: Dragon Egg Purchase delegate: " + dragonUnlockRefNames[rand]);
                MenuManager.Instance.ShowBoughtCharacterScreen(dragonUnlockRefNames[rand], true);
                // Uses up the token that unlockDragonButton and bufferDragonUnlockHolder check.
                SaveData.DragonUnlockTokens--;
                SaveData.DragonsUnlocked++;

                // Close the dragon egg window once purchased.
                dragonEggWindow.SetActive(false);
            };

            // Call buy. After confirming purchase, calling the above listener function to provide reward.
            PluginInterface.BillingInstance.RequestPurchase(dragonControllers[rand].IAPDetails);
        },
        ()=>
        {
            // Shown only when the random search finds no locked dragon.
            AVMsgBox.Show("Dragon Egg", "All dragon eggs have been purchased!");
        });
    }

    // Start the 30 day countdown.
    public void StartEvent_OnClick()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.uiClick);

        // The reset runs before the number goes up, so the new event starts at score 0.
        ResetEvent();   // Reset all attributes.
        // Nothing in this class caps the number, even though the label says "of 4".
        SaveData.MonthlyEventNumber++; // Increase event count by 1.

        // Set the start date to now.
        SaveData.MonthlyEventStartDate = DateTime.Now;
        startDate = SaveData.MonthlyEventStartDate;
        // A Countdown coroutine started earlier keeps running beside the new one.
        endDate = startDate.AddHours(SaveData.MonthlyEventLength);

        // Make the event active.
        SaveData.MonthlyEventActive = true;
        StartCoroutine(Countdown());

        SetCollectionWindow();
    }

    // Collect all available unclaimed rewards.
    public void CollectUnclaimedRewards_OnClick()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.uiClick);

        // Claims every reached tier in a loop, granting rewards at once with no animation.
        int rewardIndex = GetRewardAvailable();
        // Hidden before the loop so the button cannot be pressed twice.
        collectUnclaimedRewardButton.gameObject.SetActive(false);

        while (rewardIndex >= 0)
        {
            List<MilestoneRewards.Rewards> rewards = new List<MilestoneRewards.Rewards>();
            // Copied into a new list so the stored milestone array is not touched.
            rewards.AddRange(useAlternateRewards && milestones[rewardIndex].hasAlternateRewards ? milestones[rewardIndex].alternateRewards : milestones[rewardIndex].rewards);

            foreach (MilestoneRewards.Rewards rwd in rewards)
            {
                switch (rwd.rewardType)
                {
                    case RewardTypes.Coins:                                        
                        SaveData.Coins += rwd.rewardAmounts;
                        break;

                    case RewardTypes.RampageJuice:                                     
                        SaveData.RampageJuices += rwd.rewardAmounts;
                        break;

                    case RewardTypes.MonsterEgg:
                        // Opens one hatch screen per egg.
                        for (int i = 0; i < rwd.rewardAmounts; i++)
                        {
                            // Monster egg prize. Opens the animation for 'hatching'.
                            MenuManager.Instance.ShowHatchCharacterScreen(false);
                        }
                            
                        break;

                    case RewardTypes.DragonEgg:
                        int newRand = -1;
                        // A free dragon egg uses up a token. If every dragon is unlocked, a fixed
                        // bundle of coins, juice and 10 eggs is given instead.
                        CheckDragonsUnlocked(ref newRand,
                        () =>
                        {
                            MenuManager.Instance.ShowBoughtCharacterScreen(dragonUnlockRefNames[newRand], true);
                            SaveData.DragonUnlockTokens--;
                            SaveData.DragonsUnlocked++;
                        },
                        ()=>
                        {
                            SaveData.Coins += 2000;
                            SaveData.RampageJuices += 15;

                            for (int i = 0; i < 10; i++)
                            {
                                // Monster egg prize. Opens the animation for 'hatching'.
                                MenuManager.Instance.ShowHatchCharacterScreen(false);
                            }
                        }
                        );                                           

                        break;
                }
            }

            // Mark collected before fetching the next index, otherwise the loop would return the
            // same tier forever.
            milestones[rewardIndex].completeimage.gameObject.SetActive(true);

            SaveData.MonthlyEventRewardsReadyToCollect_SET(rewardIndex, false);
            SaveData.MonthlyEventRewardsCollected_SET(rewardIndex, true);

            PluginInterface.GoogleAnalyticsInstance.LogEvent("Events",
                "30Day" + SaveData.MonthlyEventNumber,
                "Level" + (rewardIndex + 1),
                0);

            // Runs the milestone check again and moves on to the next unclaimed tier, or -1 to
            // stop.
            rewardIndex = GetRewardAvailable();
        }

        // Shows the buy-egg offer once nothing is left to claim.
        bufferDragonUnlockHolder.SetActive(SaveData.DragonUnlockTokens > 0);

    }

    // On player pressing 'Collect reward' in the collection window.
    public void CollectReward_OnClick()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.uiClick);

        // How did we get here. Get the reward from the top rewards.
        int rewardIndex = GetRewardAvailable();

        // Collect the reward provided that it is available. Spawn quantity based on prizeObject array. 
        List<MilestoneRewards.Rewards> rewards = new List<MilestoneRewards.Rewards>();
        // Rewards for the animation are taken before the tier is marked collected.
        rewards.AddRange(useAlternateRewards && milestones[rewardIndex].hasAlternateRewards ? milestones[rewardIndex].alternateRewards : milestones[rewardIndex].rewards);

        // The animation adds coins and juice over time, while the tier is marked collected at once
        // below.
        StartCoroutine(Collection(rewards));

        // Set the milestone to be collected.
        milestones[rewardIndex].completeimage.gameObject.SetActive(true);

        SaveData.MonthlyEventRewardsReadyToCollect_SET(rewardIndex, false);
        SaveData.MonthlyEventRewardsCollected_SET(rewardIndex, true);

        PluginInterface.GoogleAnalyticsInstance.LogEvent("Events",
            "30Day" + SaveData.MonthlyEventNumber, 
            "Level" + (rewardIndex + 1), 
            0);

        // Start a countdown period of 72 hours to allow player to collect any leftover event prizes.
        // This is only done if this milestone tier is the last.
        //대기기간
        if (rewardIndex == 3)
        {
            // Assigned before the old-date trick so a running Countdown finds startBuffer set and
            // does not start a second buffer.
            startBuffer = BufferCountdown();

            // Cue the end of the event.
            // Set the event time such that countdown will end.
            SaveData.MonthlyEventStartDate = new DateTime(1806, 6, 6);
            startDate = SaveData.MonthlyEventStartDate;
            endDate = startDate.AddHours(1);

            SaveData.MonthlyEventActive = false;

            // The buffer is dated from now, not from the planned event end.
            SaveData.MonthlyEventBufferStartDate = DateTime.Now;
            bufferStartDate = SaveData.MonthlyEventBufferStartDate;
            bufferEndDate = bufferStartDate.AddHours(SaveData.MonthlyEventBufferLength);

            SaveData.MonthlyEventInBuffer = true;

            StartCoroutine(startBuffer);
        }

        // Refreshed after the flags change so the start and collect buttons show the new state.
        SetCollectionWindow();
    }

    // Collect all the prize objects.
    private IEnumerator Collection(List<MilestoneRewards.Rewards> mr)
    {
        foreach (MilestoneRewards.Rewards rwd  in mr)
        {
            // Each reward waits for all earlier coin or juice animations to finish, so they play
            // one at a time.
            while (RunningRoutine()) 
                yield return null;  // If another coroutine running, wait.

            switch (rwd.rewardType)
            {
                case RewardTypes.Coins:
                    // The coin total is added by CoinLerp as each coin arrives, not here.
                    StartCoroutine(SpawnCoin(rwd.rewardAmounts, rwd.rewardImage.transform));
                    break;

                case RewardTypes.RampageJuice:
                    StartCoroutine(SpawnJuice(rwd.rewardAmounts, rwd.rewardImage.transform));
                    break;

                case RewardTypes.MonsterEgg:
                    for (int i = 0; i < rwd.rewardAmounts; i++)
                    {
                        // Monster egg prize. Opens the animation for 'hatching'.
                        MenuManager.Instance.ShowHatchCharacterScreen(false);
                    }

                    break;

                case RewardTypes.DragonEgg:
                    int newRand = -1;

                    // Unlike CollectUnclaimedRewards_OnClick, this path leaves DragonUnlockTokens
                    // unchanged.
                    CheckDragonsUnlocked(ref newRand, 
                    () =>
                    {              
                        // Dragon egg prize. Shows the screen for one of the dragons not yet unlocked.
                        MenuManager.Instance.ShowBoughtCharacterScreen(dragonUnlockRefNames[newRand], true);                   
                        SaveData.DragonsUnlocked++;
                    },
                    () => 
                    {
                        SaveData.Coins += 2000;
                        SaveData.RampageJuices += 15;

                        for (int i = 0; i < 10; i++)
                        {
                            // Monster egg prize. Opens the animation for 'hatching'.
                            MenuManager.Instance.ShowHatchCharacterScreen(false);
                        }
                    });
                    
                    break;
            }
        }
    }

    // Check for the top available reward.
    public int GetRewardAvailable()
    {
        // Marks newly reached tiers first, so this method changes SaveData as well as reading it.
        MilestoneCheck();

        bool[] rewardsReadyToCollect = SaveData.MonthlyEventRewardsReadyToCollect;
        bool[] rewardsCollected = SaveData.MonthlyEventRewardsCollected;

        // Returns the lowest unclaimed reached tier, so tiers are claimed in ascending order.
        for (int index = 0; index < rewardsReadyToCollect.Length; index++)
        {
            if (rewardsReadyToCollect[index] && !rewardsCollected[index])
                return index;
        }

        return -1;  // No top reward available.
    }
    #endregion

    #region Event Milestone Updates

    // Check the milestones every time the scene is loaded.
    private void MilestoneCheck()
    {
        // Check everytime the scene is updated for any milestones being hit.

        bool[] rewardsReadyToCollect = SaveData.MonthlyEventRewardsReadyToCollect;
        bool[] rewardsCollected = SaveData.MonthlyEventRewardsCollected;

        for (int index = 0; index < rewardsReadyToCollect.Length; index++)
        {
            // Collected tiers are never flagged again. The score only ever marks tiers ready and
            // never clears them.
            if (!rewardsCollected[index] && SaveData.MonthlyEventScore >= EventScoreMilestones[index])
                SaveData.MonthlyEventRewardsReadyToCollect_SET(index, true);
        }
    }

    // Check a random dragon to see if it is unlocked. If it is then check another one until
    //  an unobtained dragon is available.
    private void CheckDragonsUnlocked(ref int rng, Action isUnlockedAction, Action allUnlockedAction = null)
    {
        // Left as the last index tried when no locked dragon is found, so callers must read it
        // only inside isUnlockedAction.
        rng = -1;

        // Repeat the random process. Some free attempts otherwise too unreliable. 
        // Especially if number of dragons is small.
        int MaxAttempt = 20;
        for (int i = 0; i < MaxAttempt; i++)
        {
            // Range(0, 4) returns 0 to 3, so dragonUnlockRefNames needs at least 4 entries. The
            // last 4 attempts check each dragon in turn, so a dragon still locked is always found.
            rng = i < MaxAttempt - 4 ? UnityEngine.Random.Range(0, 4) : i - (MaxAttempt - 4);

            if (!SaveData.CharacterUnlocked(dragonUnlockRefNames[rng]))
            {
                if (isUnlockedAction != null)
                    isUnlockedAction();

                return;
            }
        }

        // All dragons are unlocked if somehow reach here.
        if (allUnlockedAction != null)
            allUnlockedAction();
        
    }

    // Set the event page. Update the UI.
    private void SetCollectionWindow()
    {
        // Update the score.
        eventScoreText.text = Utility.ToCompressed(SaveData.MonthlyEventScore);
        // The total of 4 is fixed text, not taken from any count.
        eventNumberText.text = "Event " + SaveData.MonthlyEventNumber + " of 4";

        // Update the scorebar.
        double fill = (double)SaveData.MonthlyEventScore / (double)EventScoreMilestones[EventScoreMilestones.Length - 1];
        ScoreBarFill.fillAmount = (float)fill;

        bool[] rewardCollected = SaveData.MonthlyEventRewardsCollected;
        bool[] rewardsReadyToCollect = SaveData.MonthlyEventRewardsReadyToCollect;

        // Both stay 0 when every tier is reached, so the next-milestone text shows 0.
        long score = 0, prizeScore = 0;

        // Update the visual of the reward holder if its holding the top reward.
        for (int index = 0; index < rewardCollected.Length; index++)
        {
            // Assumes the save arrays have 4 entries to match milestones.
            milestones[index].completeimage.gameObject.SetActive(rewardCollected[index]);

            // If the prize is collected then show the completed images and the achieved reward holder.
            milestones[index].rewardHolderImage.sprite = rewardCollected[index] ? rewardHolderGreen : rewardHolderRed;
        }

        // Update the requirements and prize information of the top reward holder.
        for (int index = 0; index < rewardCollected.Length; index++)
        {
            if (!rewardsReadyToCollect[index] && !rewardCollected[index])
            {
                // Distance to the first tier not yet reached. At a score of 120,000,000 this is
                // 200,000,000 - 120,000,000 = 80,000,000.
                score = EventScoreMilestones[index] - SaveData.MonthlyEventScore;
                prizeScore = EventScoreMilestones[index];

                // Never negative, even if the ready flag lags behind the score.
                if (score < 0)
                    score = 0;

                break;
            }
        }

        // Update visual of the reward holders image. Using sprites and using two list view.
        for (int index = 0; index < milestones.Count; index++)
        {
            milestones[index].scoreNeededText.text = Utility.ToCompressed(EventScoreMilestones[index]) + " Score";

            // Check if the reward holder is populated. If not, then both images will be green by default.
            // Just ignore it.
            if (milestones[index].rewardHolder != null)
            {
                milestones[index].altRewardHolder.SetActive(milestones[index].hasAlternateRewards && useAlternateRewards);
                // Reads activeInHierarchy, so it only works while the parent is active. Otherwise
                // both holders can end up shown.
                milestones[index].rewardHolder.SetActive(!milestones[index].altRewardHolder.activeInHierarchy);
            }

            // If we are using alternate rewards and this milestone has alternate rewards to show, 
            //  then use that list of rewards instead.
            if (milestones[index].hasAlternateRewards && useAlternateRewards)
            {
                foreach (MilestoneRewards.Rewards rewards in milestones[index].alternateRewards)
                {
                    rewards.rewardImage.sprite = rewardSprites[(int)rewards.rewardType];
                    // Dragon eggs show a label instead of an amount.
                    rewards.rewardAmountText.text = (rewards.rewardType == RewardTypes.DragonEgg ? "Dragon Egg" : ("x" + Utility.ToCompressed(rewards.rewardAmounts)));
                }
            }
            else
            {
                foreach (MilestoneRewards.Rewards rewards in milestones[index].rewards)
                {
                    rewards.rewardImage.sprite = rewardSprites[(int)rewards.rewardType];
                    rewards.rewardAmountText.text = (rewards.rewardType == RewardTypes.DragonEgg ? "Dragon Egg" : ("x" + Utility.ToCompressed(rewards.rewardAmounts)));
                }
            }

        }

        // Update score required info to get next reward.
        scoreRequiredText.text = Utility.ToCompressed(score);
        nextMilestoneText.text = Utility.ToCompressed(prizeScore);

        // In case we missed any disable/enabling, make sure to do it based on the right conditions.
        noRewardText.gameObject.SetActive(false);
        prizesText.gameObject.SetActive(false);
        startEventButton.gameObject.SetActive(false);
        collectRewardButton.gameObject.SetActive(false);

        // Dragon buy button only enabled when a dragon can be unlocked.
        unlockDragonButton.gameObject.SetActive(SaveData.DragonUnlockTokens > 0);

        //  Update event window based on conditions.
        int topReward = GetRewardAvailable();

        // Rewards are available to collect so update visual and show collect reward button.
        if (topReward >= 0)
        {
            collectRewardButton.gameObject.SetActive(true);
            prizesText.gameObject.SetActive(true);
            
            // Parse and format the prize objects prizes text to display in 'You are going to collect this prize text'
            string str = string.Empty;

            // GetRewardAvailable runs again here and should return the same index as topReward.
            if (milestones[GetRewardAvailable()].hasAlternateRewards && useAlternateRewards)
            {
                foreach (MilestoneRewards.Rewards rwd in milestones[GetRewardAvailable()].alternateRewards)
                {
                    // Uses the enum name, so the text reads like "500x Coins".
                    str += rwd.rewardAmounts + "x " + rwd.rewardType + "\n";
                }
            }
            else
            {
                foreach (MilestoneRewards.Rewards rwd in milestones[GetRewardAvailable()].rewards)
                {
                    str += rwd.rewardAmounts + "x " + rwd.rewardType + "\n";
                }
            }

            prizesText.text = str;
        }
        else
        {
            // If event is not active and no time is left for buffer and event is not active, 
            // then no event has started so offer player to start an event.
            if (SaveData.MonthlyEventActive == false)
            {
                startEventButton.gameObject.SetActive(true);
            }
            else
            {
                noRewardText.gameObject.SetActive(true);
            }
        }
    }

    // Spawn x amount of coins and add to save data when animation finishes. Start at spawnPosition.
    IEnumerator SpawnCoin(int coins, Transform spawnPosition)
    {
        RunningRoutine(true); // Run a coroutine for awarding coins.

        // Each coin sprite carries a tenth of the total, and the loop makes 10 of them. 500 coins
        // gives 10 sprites of 50 each. Integer truncation loses the remainder, so 505 gives 50
        // each (500 in all), and under 10 coins gives none.
        float desiredSpeed = coins / 10f;
        float desiredInterval = coins / desiredSpeed;

        for (int i = 0; i < desiredInterval; i ++)
        {
            // Spawn a coin at the prize and tween it to the coin wallet.
            Image clone = Instantiate(coinImage, coinImage.transform.parent);

            clone.transform.position = spawnPosition.position;
            // Coins are added by each flight as it lands, not here.
            StartCoroutine(CoinLerp(clone, (int)desiredSpeed));
            AudioManager.Instance.PlaySound(AudioManager.Instance.coinSound);
            yield return new WaitForSeconds(0.05F);
        }

        // Removes one queue entry. Because the queue has no owner, this may remove an entry added
        // by a coin still in flight.
        RunningRoutine(false); // Finished awarding coins.

        // Waits for the coin flights so the save holds the final total.
        while (RunningRoutine())
            yield return null;

        // Save the game data after all the animations are finished playing.
        SaveData.SaveCoins();
    }

    // Interpolate to a point and destroy self.
    IEnumerator CoinLerp(Image coin, int increments)
    {
        RunningRoutine(true);

        // The flight starts from the prize, where SpawnCoin placed the clone.
        Vector2 startPos = coin.rectTransform.localPosition;
        coin.rectTransform.localPosition = startPos;
        coin.gameObject.SetActive(true);

        Vector3 coinPos = coin.transform.position;
        Vector3 endPos = coinDestination.transform.position;

        float t = 0;
        float timeAllowed = 0.3f;

        while (t < timeAllowed)
        {
            t += Time.deltaTime;
            // Slerp arcs between the points. t/timeAllowed can pass 1 on the last frame.
            coin.transform.position = Vector3.Slerp(coinPos, endPos, t / timeAllowed);
            yield return null;
        }

        SaveData.Coins += increments; // Add coin in increments by the script not lerp.
        coin.gameObject.SetActive(false);
        Destroy(coin.gameObject);

        RunningRoutine(false);
    }

    // Spawn x amount of juice and add to save data when animation finishes. Start at spawnPosition.
    IEnumerator SpawnJuice(int juices, Transform spawnPosition)
    {
        RunningRoutine(true);

        for (int i = 0; i < juices; i++)
        {
            // Spawn a juice at the prize and let it float up and fade.
            Image clone = Instantiate(juiceImage, juiceImage.transform.parent);

            clone.transform.position = spawnPosition.position;
            StartCoroutine(JuiceLerp(clone));
            AudioManager.Instance.PlaySound(AudioManager.Instance.flap);
            yield return new WaitForSeconds(0.3F);
        }

        RunningRoutine(false);
    }

    // Interpolate to a point and destroy self.
    IEnumerator JuiceLerp(Image juice)
    {
        RunningRoutine(true);

        Vector2 startPos = juice.rectTransform.localPosition;
        juice.rectTransform.localPosition = startPos;
        juice.gameObject.SetActive(true);

        Vector3 juicPos = juice.transform.position;
        // 150 units above the start, in world space.
        Vector3 endPos = new Vector3(juicPos.x, juicPos.y + 150, 0); // Set it above self and fade away.

        float t = 0;
        float timeAllowed = 0.5f;

        while (t < timeAllowed)
        {
            t += Time.deltaTime;
            juice.transform.position = Vector3.Slerp(juicPos, endPos, t / timeAllowed);
            juice.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.one * 2, t / timeAllowed);
            juice.color = new Color(1, 1, 1, Mathf.Lerp(1, 0, t / timeAllowed));
            yield return null;
        }

        // Add juice at once.
        SaveData.RampageJuices++;

        juice.gameObject.SetActive(false);
        Destroy(juice.gameObject);

        RunningRoutine(false);
    }

    /// <summary>
    /// Works as a fifo queue for running animations where only one animation can happen in succession.
    /// Adds a true entry, or removes the oldest entry if one exists.
    /// </summary>
    /// <param name="b">If you want to add a true boolean or a false boolean.</param>
    private void RunningRoutine(bool b)
    {
        // Entries carry no owner, so a false only makes the queue shorter. Every true needs
        // exactly one matching false.
        if (b == true)
            runningRoutines.Add(true);
        else
            if (runningRoutines.Count > 0)
                runningRoutines.RemoveAt(0);
    }

    /// <summary>
    /// Returns true if animations are playing because it is not empty.
    /// </summary>
    /// <returns></returns>
    private bool RunningRoutine() { return (runningRoutines.Count > 0); }
    #endregion
}
