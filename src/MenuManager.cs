/*
 * Acts as the switchboard for the game's screens, holding one current Menu. Each transition
 * disables the current menu, swaps in the target and enables it, toggling whole GameObjects only
 * for menus with no Panel. The currentMenu setter records the menu being left, so GoToPreviousMenu
 * can step back once. Start runs a timed fake loader, registers purchasable characters and plugin
 * callbacks, and prepares each screen. Bought-character and hatch screens are queued through
 * GiftBoxMenuList. Pausing the app schedules local notifications, and resuming cancels them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using TMPro;

public class MenuManager : MonoBehaviour {

    Menu m_CurrentMenu;
    Menu previousMenu;
    /// <summary>
    /// Assigning through this property is what updates previousMenu, so transitions must use it
    /// rather than writing m_CurrentMenu.
    /// </summary>
    Menu currentMenu
    {
        get
        {
            return m_CurrentMenu;
        }
        set
        {
            previousMenu = m_CurrentMenu;
            m_CurrentMenu = value;
        }
    }

    public GameController gameController;
    public HUD hud;
    public GameOver gameOver;
    public StartScreen startScreen;
    public CharacterSelectScreen characterSelect;
    public StarterPackScreen sps;
    public MonthlyEvent monthlyEvent;
    public HatchCharacterPanel hatchCharPanel;
    public PortalManager portalManager;
    public SettingsScreen settingsScreen;
    public BoughtCharacterUnlockScreen boughtCharacterScreen;
    public PauseScreen pauseScreen;
    public LoadingScreen loadingScreen;

    public TextMeshProUGUI moneyTxt;

    public GameObject gameRoot;

    public UnityEvent GameStart;
    public UnityEvent GameOver;

    /// <summary>
    /// Queue of pending pop-up screens. An entry runs at once only when it is the sole entry in the
    /// list; otherwise it waits there.
    /// </summary>
    public List<Action> GiftBoxMenuList = new List<Action>();
    public List<Action> HatchCharacterMenuList = new List<Action>();

    internal bool IsInGame()
    {
        return (currentMenu == hud);
    }

    void MuteGame()
    {
        AudioManager.Instance.MuteAllGameSounds();
    }

    void UnMuteGame()
    {
        AudioManager.Instance.UnMuteAllGameSounds();
    }

    void Start () {
        // The start screen and HUD are activated after a three-second fake loader. By then the
        // rest of Start has set currentMenu to startScreen, so the final MyEnable targets it.
        ShowFakeLoader(3, () =>
        {
            Debug.Log("MenuManager:: FakeLoaderFinishAction");

            startScreen.gameObject.SetActive(true);
            hud.gameObject.SetActive(true);

            currentMenu.MyEnable();
        });

        // Native notifications, billing and ad callbacks are skipped when
        // GameData.CompileForAmazon is set.
        if(!GameData.CompileForAmazon)PluginInterface.NativeInstance.CancelNotifications();

        //set up iaps
        SetUpIAPs();

        if (!GameData.CompileForAmazon) PluginInterface.BillingInstance.Create();

        if (!GameData.CompileForAmazon)
        {
            // Game audio is muted while an ad video plays and restored when it is dismissed.
            PluginInterface.UnityAdsInstance.OnVideoShown += MuteGame;
            PluginInterface.UnityAdsInstance.OnVideoDismissed += UnMuteGame;
        }

        SaveData.LoadTutorialValues();

        // The static Instance becomes available only from this point in Start.
        m_Instance = this;
        currentMenu = startScreen;
        gameController.SetUp(true);
        gameOver.MyStart();
        characterSelect.MyStart();
        monthlyEvent.MyStart();

        gameOver.gameObject.SetActive(false);
        characterSelect.gameObject.SetActive(false);
        settingsScreen.gameObject.SetActive(false);
        boughtCharacterScreen.gameObject.SetActive(false);
        pauseScreen.gameObject.SetActive(false);
        // The loading overlay is enabled here so its OnEnable slide-in plays over the start
        // screen.
        loadingScreen.gameObject.SetActive(true);

        // Sounds are unmuted three seconds later, the same length as the fake loader.
        StartCoroutine(UnMute());
    }

    /// <summary>
    /// Rebuilds the product list from every character prefab plus the starter pack. It wires each
    /// character purchase to open the bought-character screen for that character.
    /// </summary>
    void SetUpIAPs()
    {
        PluginInterface.products = new List<AVInAppID>();
        foreach (PlayerController mon in gameController.GetCharacterPrefabs())
        {
            PluginInterface.products.Add(mon.IAPDetails);
            // The lambda captures the loop's own mon, so each product opens its own character.
            mon.IAPDetails.OnBought = () => ShowBoughtCharacterScreen(mon.purchaseReferenceName);
        }
        PluginInterface.products.Add(sps.IAPDetails);
        sps.SetUpIAP();
    }

    /// <summary>
    /// Waits one second, then shows an interstitial through whichever ad network matches the build
    /// flag.
    /// </summary>
    IEnumerator ShowPromo()
    {
        yield return new WaitForSeconds(1f);
        if (!GameData.CompileForAmazon)
        {
            PluginInterface.AdmobInstance.ShowIntersitial2();
        }
        else
        {
            AVAdColonyManager.AdColonyAdsInstance.ShowInterstitial();
        }
    }

    IEnumerator UnMute()
    {
        yield return new WaitForSeconds(3f);
        AudioManager.Instance.UnMuteAllGameSounds();
    }

    static MenuManager m_Instance;

    /// <summary>
    /// On web builds the banner is hidden during play, pause and character select; otherwise only
    /// character select hides it.
    /// </summary>
    public bool ShowWebBanner()
    {
        if (GameData.IsWebDistro)
        {
            return (currentMenu != hud && currentMenu != pauseScreen && currentMenu != characterSelect);
        }
        else
        {
            return (currentMenu != characterSelect);
        }
    }

    /// <summary>
    /// Going to the background saves coins unless a run is in progress, then schedules local
    /// notifications under distinct IDs 0 to 4. Returning to the foreground cancels them all.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            if(currentMenu != hud)
            {
                SaveData.SaveCoins();
            }

            if (SaveData.GiftCount >= 3)
            {
                string notifText = "Your Free Gift is ready!";
                // Random.Range with int bounds excludes 3, so extra is 0, 1 or 2, and 2 keeps the
                // first message.
                int extra = UnityEngine.Random.Range(0, 3);
                if (extra == 0) notifText = "Come get your Free Gift!";
                else if (extra == 1) notifText = "Open your Free Gift!";
                PluginInterface.NativeInstance.SetNotification(0, RetentionSaveData.GetNextGiftTime(), "Smashy City", notifText);
            }
            if (sps.StarterDealActive())
            {
                DateTime expireTime = SaveData.StarterPackStartDate.AddHours(23);
                // The window wraps midnight, from 22:00 to 08:00. An expiry at 02:30 falls inside
                // it, so before 22:00 the reminder is set for 22:00 today, and from 22:00 on none
                // is set. An expiry at 15:00 falls outside, so the reminder fires at the expiry
                // itself.
                bool fallsWithinTimespan = HasFallenInTimespan(expireTime.TimeOfDay, new TimeSpan(22, 0, 0), new TimeSpan(8, 0, 0));
                if(fallsWithinTimespan)
                {
                    DateTime now = DateTime.Now;
                       if (now.Hour < 22)
                    {
                        DateTime notifTime = new DateTime(now.Year, now.Month, now.Day, 22, 0, 0);
                        PluginInterface.NativeInstance.SetNotification(1, notifTime, "Smashy City", "Starter Pack Deal Ends in 1 hour!");
                    }
                }
                else
                {
                    PluginInterface.NativeInstance.SetNotification(2, expireTime, "Smashy City", "Starter Pack Deal Ends in 1 hour!");
                }

            }
            if (SaveData.MonthlyEventActive)
            {

                DateTime eventStartDate = SaveData.MonthlyEventStartDate;
                // Both event reminders are offset from the stored event start date, not from the
                // current time.
                DateTime endEventTime = eventStartDate.AddHours(716);
                PluginInterface.NativeInstance.SetNotification(3, endEventTime, "Smashy City", "Monthly Event ending soon!");
                DateTime startEventTime = eventStartDate.AddHours(792);
                PluginInterface.NativeInstance.SetNotification(4, startEventTime, "Smashy City", "Monthly Event ready to start!");


            }

        }
        else
        {
            PluginInterface.NativeInstance.CancelNotifications();
        }
    }

    /// <summary>
    /// Tells whether targetTime lies in the window. A normal window (start &lt;= end) uses strict
    /// bounds, and one crossing midnight (start &gt; end) uses inclusive bounds. For example, 22:00
    /// to 08:00 accepts 23:00 and 07:59 and rejects 12:00.
    /// </summary>
    bool HasFallenInTimespan(TimeSpan targetTime, TimeSpan startTime, TimeSpan endTime)
    {
            if (startTime <= endTime)
            {
                if (targetTime > startTime && targetTime < endTime)
                {
                    return true;
                }
            }

            else
            {
                if (targetTime >= startTime || targetTime <= endTime)
                {
                    return true;
                }
            }

            return false;
    }

    /// <summary>
    /// Steps back through the setter, so previousMenu then holds the menu just left. Calling this
    /// twice returns to where it started instead of going further back.
    /// </summary>
    public void GoToPreviousMenu()
    {
        currentMenu.MyDisable();

        if(currentMenu.Panel == null)
          currentMenu.gameObject.SetActive(false);

        currentMenu = previousMenu;

        if(currentMenu.Panel == null)
          currentMenu.gameObject.SetActive(true);

        // Returning to the start screen re-shows the loading overlay, which replays its slide-in.
        if (currentMenu == startScreen && !loadingScreen.gameObject.activeSelf)
        {
            loadingScreen.gameObject.SetActive(true);
        }
        currentMenu.MyEnable();
    }

    void DisableGame()
    {
        gameController.gameCamera.gameObject.SetActive(false);
    }

    void EnableGame()
    {
        gameController.gameCamera.gameObject.SetActive(true);
    }

    /// <summary>
    /// Queues the bought-character screen. It opens immediately only when the queue was empty;
    /// otherwise it waits behind earlier entries.
    /// </summary>
    public void ShowBoughtCharacterScreen(string trialCharacter, bool charIsDragon = false)
    {


        // Queued calls pass overrideScreen as true so they can open over the start screen.
        GiftBoxMenuList.Add(() => { GoToBoughtCharacterScreen(trialCharacter, true, charIsDragon); });
        if (GiftBoxMenuList.Count == 1)
            GiftBoxMenuList[0]();

    }

    public void GoToBoughtCharacterScreen(string trialCharacter, bool overrideScreen = false, bool charIsDragon = false)
    {


        // Ignored during play, or when this screen is already open. On the start screen it runs
        // only when overrideScreen is set, which queued calls always set. It opens over settings,
        // where restored purchases arrive.
        if (currentMenu != hud && currentMenu != boughtCharacterScreen && (currentMenu != startScreen || overrideScreen))
        {
            currentMenu.MyDisable();

            // The game camera is turned on and the HUD hidden before the swap, and the loading
            // overlay is hidden after it.
            EnableGame();
            hud.gameObject.SetActive(false);

            if (currentMenu.Panel == null)
                currentMenu.gameObject.SetActive(false);

            currentMenu = boughtCharacterScreen;

            boughtCharacterScreen.SetCharacter(trialCharacter, charIsDragon);

            if (currentMenu.Panel == null)
                currentMenu.gameObject.SetActive(true);
            currentMenu.MyEnable();
            loadingScreen.gameObject.SetActive(false);


        }
    }

    /// <summary>
    /// Queued like the bought-character screen. The hatch panel opens as an overlay without
    /// changing currentMenu, so the menu underneath stays current.
    /// </summary>
    public void ShowHatchCharacterScreen(bool fromDeath)
    {
        GiftBoxMenuList.Add(() => { GoToHatchCharacterScreen(fromDeath); });
        if (GiftBoxMenuList.Count == 1)
            GiftBoxMenuList[0]();

    }

    void GoToHatchCharacterScreen(bool fromDeath)
    {

            hatchCharPanel.gameObject.SetActive(true);
            // fromDeath is set before MyEnable so it is already in place when the panel is
            // enabled.
            hatchCharPanel.fromDeath = fromDeath;
            hatchCharPanel.MyEnable();
    }

    /// <summary>
    /// Switches to the monthly event screen, hiding the loading overlay if it is showing. The game
    /// camera and HUD are left as they are.
    /// </summary>
    public void ShowMonthlyEventScreen()
    {
        currentMenu.MyDisable();
        if (loadingScreen.gameObject.activeSelf)
        {
            loadingScreen.gameObject.SetActive(false);
        }
        
        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(false);

        currentMenu = monthlyEvent;

        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(true);
        currentMenu.MyEnable();

    }

    public void ShowGameOverMenu()
    {
        // GameOver listeners run before the HUD is disabled, and play time is saved before the
        // swap.
        if (GameOver != null)  GameOver.Invoke();

        currentMenu.MyDisable();

        SaveData.SaveGameTime();

        if(currentMenu.Panel == null)
          currentMenu.gameObject.SetActive(false);
        currentMenu = gameOver;
        if(currentMenu.Panel == null)
          currentMenu.gameObject.SetActive(true);
        currentMenu.MyEnable();
    }

    /// <summary>
    /// Goes back to the start screen with the game camera on and portals hidden. It reactivates the
    /// HUD object without making it current, then has the game controller change the current
    /// monster.
    /// </summary>
    public void ReturnToTitle()
    {
        currentMenu.MyDisable();

        EnableGame();

        portalManager.HidePortals();

        if (!loadingScreen.gameObject.activeSelf)
        {
            loadingScreen.gameObject.SetActive(true);
        }

        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(false);

        currentMenu = startScreen;

        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(true);
        currentMenu.MyEnable();

        hud.gameObject.SetActive(true);

        gameController.ChangeCurrentMonster();
    }

    public void ShowCharacterSelectScreen()
    {
        // The game camera is turned off, the trial flag cleared and the HUD hidden before the
        // switch.
        DisableGame();

        if (loadingScreen.gameObject.activeSelf)
        {
            loadingScreen.gameObject.SetActive(false);
        }

        currentMenu.MyDisable();
        GameData.InTrial = false;
        hud.gameObject.SetActive(false);

        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(false);

        currentMenu = characterSelect;
        currentMenu.MyEnable();

        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(true);
    }

    void Update()
    {
        // Escape asks to quit on the start screen, and pauses during play unless the controls
        // tutorial is running. On the pause screen it resumes; other menus ignore it.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(currentMenu == startScreen)
            {
                AVMsgBox.Show("Quit", "Are You Sure You Want To Quit?", AVMsgBoxType.YES_NO, (response) =>
                {
                    switch (response)
                    {
                        case AVMsgBoxResponse.AV_MSG_BOX_RESPONSE_YES:
                            Application.Quit();
                            break;
                    }
                });
            }else if(currentMenu == hud )
            {
                if(!GameData.InControlsTutorial)
                    hud.PauseBtn_OnClick();
            }else if(currentMenu == pauseScreen)
            {
                GameData.IsPaused = false;
                ResumeAniations();
                ResumeGame();
            }
        }

        // Every frame the current menu gets its MyUpdate, and the coin label is refreshed from
        // SaveData.Coins.
        currentMenu.MyUpdate();

        moneyTxt.text = string.Empty + SaveData.Coins;
	}

    /// <summary>
    /// Leaves a paused run for the start screen, re-enabling animators before RestartGame resets
    /// the game.
    /// </summary>
    public void PauseHome()
    {
        ResumeAniations();
        RestartGame();
    }

    public void ShowSettingsScreen()
    {
        currentMenu.MyDisable();

        if (loadingScreen.gameObject.activeSelf)
        {
            loadingScreen.gameObject.SetActive(false);
        }

        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(false);

        currentMenu = settingsScreen;

        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(true);
        currentMenu.MyEnable();
    }

    /// <summary>
    /// Unlike ReturnToTitle, this calls gameController.Restart and enables the start screen only
    /// after the restart, then hides portals.
    /// </summary>
    public void RestartGame()
    {
        currentMenu.MyDisable();
        loadingScreen.gameObject.SetActive(true);

        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(false);

        currentMenu = startScreen;

        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(true);

        hud.gameObject.SetActive(true);

        gameController.Restart();

        currentMenu.MyEnable();

        portalManager.HidePortals();
    }

    public static MenuManager Instance { get { return m_Instance; } }

    static AVMsgBoxHandler msgBoxHandler;

    /// <summary>
    /// Moves from the start screen into play. The loading text slides out and deactivates the
    /// overlay, play counters rise, and the HUD becomes current.
    /// </summary>
    public void StartGame()
    {
        Debug.Log("MenuManager:: Start Game");
        Debug.Log("MenuManager:: CurrentMenu = " + currentMenu.name);
        currentMenu.MyDisable();
        PluginInterface.GoogleAnalyticsInstance.LogPageView("InGame");
        loadingScreen.RemoveText();
        SaveData.TotalPlays++;
        SaveData.HTTPTotalPlays++;
        // Every fifth run (5, 10, 15 and so on) sends an analytics event carrying the total count.
        if (SaveData.TotalPlays % 5 == 0)
        {
            PluginInterface.GoogleAnalyticsInstance.LogEvent("Run", "Complete", string.Empty + SaveData.TotalPlays, 0L);
        }
        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(false);

        // The start screen object is deactivated directly, whether or not it has a Panel.
        startScreen.gameObject.SetActive(false);
        currentMenu = hud;
        hud.MyEnable();
        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(true);

        AVAchievementManager.Instance.ResetOneRunAchievements();

        GameData.IsPaused = false;

        // GameStart fires only from the second play on. On the first play, or when the event is
        // null, portal objects are hidden instead.
        if (GameStart != null && SaveData.TotalPlays > 1)
        {
            GameStart.Invoke();
        }
        else
        {
            portalManager.HidePortalObjects();            
        }
            

    }

    /// <summary>
    /// Returns from pause to the HUD. Clearing GameData.IsPaused is left to the caller, as Update
    /// does before calling this.
    /// </summary>
    public void ResumeGame()
    {
        currentMenu.MyDisable();

        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(false);

        currentMenu = hud;

        hud.MyEnable();
        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(true);


    }

    public void ShowPause()
    {

        currentMenu.MyDisable();

        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(false);

        // Makes the pause screen current, with the menu just left recorded by the setter.
        currentMenu = pauseScreen;

        currentMenu.MyEnable();
        if (currentMenu.Panel == null)
            currentMenu.gameObject.SetActive(true);
    }

    public bool IsStartShowing()
    {
        return currentMenu == startScreen;
    }
    public bool PlayingGame()
    {
        return currentMenu == hud;
    }

    public void ResumeAniations()
    {
        // Passing true includes Animators on inactive objects, so this undoes StopAnimations
        // completely.
        Animator[] animators = gameRoot.GetComponentsInChildren<Animator>(true);
        for (int i = 0; i < animators.Length; i++)
        {
            animators[i].enabled = true;
        }
    }

    public void StopAnimations()
    {
        Animator[] animators = gameRoot.GetComponentsInChildren<Animator>(true);
        for (int i = 0; i < animators.Length; i++)
        {
            animators[i].enabled = false;
        }
    }

    public GameObject FakeLoader;

    private Action<string, bool> ShowGiftBox;
    /// <summary>
    /// Shows FakeLoader for duration seconds, then hides it and runs finishAction if one is given.
    /// </summary>
    public void ShowFakeLoader(float duration, Action finishAction)
    {
        StartCoroutine(IShowFakeLoader(duration, finishAction));
    }

    IEnumerator IShowFakeLoader(float duration, Action finishAction)
    {
        FakeLoader.SetActive(true);
        yield return new WaitForSeconds(duration);
        FakeLoader.SetActive(false);
        if (finishAction != null) finishAction();
    }

    public bool FakeLoaderActive()
    {
        return FakeLoader.activeSelf;
    }

    public void ReEnableStartMenu()
    {
        // Re-runs the start screen's MyEnable only if its object is active.
        if (startScreen.gameObject.activeSelf)
        {
            startScreen.MyEnable();
        }
    }

}
