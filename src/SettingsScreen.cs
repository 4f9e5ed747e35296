/*
 * Shows the settings menu, which reads flags saved in SaveData, flips them on button clicks and
 * then applies them at once. Mute sets the global audio volume, quality sets the shadow mode and
 * target frame rate, and left-hand mode only swaps a sprite. Start and MyEnable both reapply sound
 * and quality, so what the screen shows and what the game does match the saved values. The other
 * buttons pass straight on to the consent form, billing restore, the notification permission
 * request, an external page or the previous menu.
 */
using UnityEngine;

public class SettingsScreen : Menu
{
    public Sprite radiobutton;
    public Sprite radiobuttonPress;
    public UnityEngine.UI.Image muteSprite;
    public UnityEngine.UI.Image qualitySprite;

    public UnityEngine.UI.Image leftHandModeSprite;
    public AudioListener audioListener;
    public GameObject notificationBtn;
    public Light gameLight;
    public TMPro.TextMeshProUGUI version;

    public GameObject httpHouseAd;

    private void Start()
    {
        SetSounds();
        SetQuality();

        notificationBtn.SetActive(false);
        SetLeftHand();
        version.text = Application.version;
    }

    public void ResetTutorial_OnClick()
    {
        // Clearing these four flags makes each of these tutorials count as unseen again, so they
        // can reappear. Any other tutorial flags are left as they are.
        SaveData.DestroyBuildingTutorial = false;
        SaveData.DestroyBuildingTutorial2 = false;
        SaveData.RampageTutorial = false;
        SaveData.RearDamageTutorial = false;
    }

    public void UpdateConsent_OnClick()
    {
        // The form opens only when isInEEAOrUnknown is true; otherwise the click does nothing.
        if(AVConsentForm.isInEEAOrUnknown)
        {
            Singleton<AVConsentForm>.Instance.Show();
        }
    }

    public void PrivacyPolicy_OnClick()
    {
        Application.OpenURL("http://www.studio-games.example/privacy.php");
    }

    public void LeftHandModeBtn_OnClick()
    {
        // The flag is flipped first and then reapplied, so the sprite always shows the value that
        // was just saved.
        SaveData.LeftHand = !SaveData.LeftHand;
        SetLeftHand();
    }

    private void SetLeftHand()
    {
        if (SaveData.LeftHand)
        {
            leftHandModeSprite.sprite = radiobuttonPress;
        }
        else
        {
            leftHandModeSprite.sprite = radiobutton;
        }
    }

    public void NotificationBtn_OnClick()
    {
        PluginInterface.NativeInstance.RequestNotificationPermission();
    }

    /// <summary>
    /// Sound and quality are reapplied each time the menu is enabled, so any change made to
    /// SaveData while the menu was hidden shows up here.
    /// </summary>
    public override void MyEnable()
    {
        base.MyEnable();
        SetSounds();
        SetQuality();
        PluginInterface.GoogleAnalyticsInstance.LogPageView("Settings Screen");
    }

    public void ShowHTTPAd()
    {
        httpHouseAd.SetActive(true);
        PluginInterface.GoogleAnalyticsInstance.LogPageView("httpAd");
    }

    private void SetQuality()
    {
        // High quality uses hard shadows and a 60 fps target; low quality uses no shadows and 30
        // fps. The pressed radio sprite marks low quality here.
        if (SaveData.HighQuality)
        {
            gameLight.shadows = LightShadows.Hard;
            Application.targetFrameRate = 60;
            qualitySprite.sprite = radiobutton;
        }
        else
        {
            gameLight.shadows = LightShadows.None;
            qualitySprite.sprite = radiobuttonPress;
            Application.targetFrameRate = 30;
        }
    }

    public void QualityBtn_OnClick()
    {
        SaveData.HighQuality = !SaveData.HighQuality;
        SetQuality();
    }

    public void RestoreBtn_OnClick()
    {
        PluginInterface.BillingInstance.RestorePurchases();
    }

    /// <summary>
    /// When muted, the static AudioListener.volume is set to 0, which silences all audio; the
    /// audioListener field is not used for this. The pressed sprite marks sound on.
    /// </summary>
    private void SetSounds()
    {
        Debug.Log("SET SOUNDS");
        if (SaveData.Muted)
        {
            muteSprite.sprite = radiobutton;
            AudioListener.volume = 0;
        }
        else
        {
            muteSprite.sprite = radiobuttonPress;
            AudioListener.volume = 1.0f;
        }
    }

    public void MuteBtn_OnClick()
    {
        SaveData.Muted = !SaveData.Muted;
        SetSounds();
    }

    public void BackBtn_OnClick()
    {
        MenuManager.Instance.GoToPreviousMenu();
    }
}
