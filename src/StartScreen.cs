/*
 * Runs the start menu. Each time it is enabled it puts the HUD into start mode. A first-time
 * player with no consent popup open goes straight into a game; everyone else gets the screen built
 * around them. Building the screen decides whether to show the try button and the notices, may
 * open a free-unlock screen or the what's-new popup, and may send the player to the events page.
 * While the menu is up, MyUpdate keeps the game controller running in its non-playing mode, and
 * any left or right input calls StartGame, which hands off to MenuManager and the HUD.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartScreen : Menu 
{
    public GameController gameController;
    public HUD hud;

    public TryCharacterPanel tryPanel;
    public GameObject tryBtn;

    public Image characterNotice;
    public Image eventNotice;

    public PlayerController knight;
    public PlayerController mimic;
    public PlayerController death;
    public PlayerController skelaton;

    public PlayerController jawz, gran;

    [SerializeField] private GameObject WhatsNewPopup;

    public override void MyEnable()
    {
        hud.EnterStartMode();

        // TotalPlays <= 0 means no play has been recorded. The auto-start is skipped while the
        // consent popup is showing, so a game does not begin behind it.
        if (SaveData.TotalPlays <= 0 && !Singleton<AVConsentForm>.Instance.IsPopupActive()) //check if the player has never played the game before
        {
            Debug.Log("Start Screen:: Starting Game");
            StartGame();
        }
        else //Normal Start Game
        {
            Debug.Log("Start Screen:: MyEnable()");

            PluginInterface.GoogleAnalyticsInstance.LogPageView("Start Screen");
            tryPanel.gameObject.SetActive(false);
            bool showbtn = false;

            int lockedCharCount = 0;
            PlayerController[] prefabs = gameController.GetCharacterPrefabs(); //Check if unlocked
            // The loop starts at index 1, so the first prefab is never counted as locked.
            for (int i = 1; i < prefabs.Length; i++)
            {
                if (!SaveData.CharacterUnlocked(prefabs[i].unlockReferenceName))
                {
                    lockedCharCount++;
                }
            }

            // This rule applies outside a trial, with at least 3 characters unlocked, on play
            // counts divisible by 12 (12 or 24, but not 13), and only with more than 5 characters
            // locked.
            if (!GameData.InTrial && SaveData.CharactersUnlocked >= 3 && SaveData.TotalPlays % 12 == 0 && lockedCharCount > 5)
            {
                showbtn = true;
            }

            // The two rules below can only set showbtn to true. Either one shows the button when
            // that environment has no best score and neither of its two characters is unlocked.
            if (SaveData.BestMedievalScore == 0 && !SaveData.CharacterUnlocked(knight.unlockReferenceName) && !SaveData.CharacterUnlocked(mimic.unlockReferenceName))
            {
                showbtn = true;
            }

            if (SaveData.BestPumpkinScore == 0 && !SaveData.CharacterUnlocked(death.unlockReferenceName) && !SaveData.CharacterUnlocked(skelaton.unlockReferenceName))
            {
                showbtn = true;
            }

            tryBtn.SetActive(showbtn);

            // Character notice
            characterNotice.gameObject.SetActive(MenuManager.Instance.characterSelect.ShowLegendaryNotice());
            // The event notice shows when GetRewardAvailable returns zero or more.
            eventNotice.gameObject.SetActive(MenuManager.Instance.monthlyEvent.GetRewardAvailable() >= 0);

            // When CompileForAmazon is false, at most one of these runs: the free-unlock screen
            // for jawz if it is locked and the first app is installed, otherwise the one for gran,
            // otherwise the what's-new popup if it has not been shown.
            if (!GameData.CompileForAmazon)
            {
                if (!SaveData.CharacterUnlocked(jawz.unlockReferenceName) && PluginInterface.NativeInstance.IsAppInstalled("com.torriro.smashymon", "APP_STORE_ID_1"))
                {
                    MenuManager.Instance.GoToBoughtCharacterScreen(jawz.purchaseReferenceName, true, false);
                }
                else if (!SaveData.CharacterUnlocked(gran.unlockReferenceName) && PluginInterface.NativeInstance.IsAppInstalled("com.torriro.angrygranupupjump", "APP_STORE_ID_2"))
                {
                    MenuManager.Instance.GoToBoughtCharacterScreen(gran.purchaseReferenceName, true, false);
                }
                else if (!SaveData.ShownWhatsNew())
                {
                    WhatsNewPopup.SetActive(true);
                }
            }

            // This check comes after the popups above and does not depend on them. It hides the
            // loading screen and then sends a returning player who has never seen the events page
            // to it.
            if(SaveData.TotalPlays > 0 && !SaveData.HasSeenEventsPage)
            {
                MenuManager.Instance.loadingScreen.gameObject.SetActive(false);
                GoToEvents();
            }
        }
    }

    public void PromoPressed()
    {
    }

    public void GoToPromo()
    {
    }

    public void GoToEvents()
    {
        MenuManager.Instance.ShowMonthlyEventScreen();
    }

    public void SettingsBtn_OnClick()
    {
        MenuManager.Instance.ShowSettingsScreen();
    }

    public void CharacterBtn_OnClick()
    {
        MenuManager.Instance.ShowCharacterSelectScreen();
    }

    public override void MyUpdate()
    {
        gameController.MyUpdate(false);

        // Either side's input starts the game from this screen.
        if (hud.IsLeftDown() || hud.IsRightDown())
        {
            StartGame();
        }
    }

    public void StartGame()
    {
        MenuManager.Instance.StartGame();
        hud.EnterGameMode();
    }

    public void TryBtnPressed()
    {
        // SetUp(true) also turns on the ray blocker and the close button. The try button is hidden
        // while the panel is open.
        tryPanel.gameObject.SetActive(true);
        tryPanel.SetUp(true);
        tryBtn.SetActive(false);
    }
}
