/*
 * Pause menu that flips the saved mute and quality flags and reapplies them, so both settings take
 * effect at Start and after each toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScreen : Menu 
{
	public Sprite radiobutton;
	public Sprite radiobuttonPressed;
	public Image muteSprite;
	public AudioListener audioListener;
	public Image qualitySprite;
	public Light gameLight;

	void Start()
	{
		SetSounds();
		SetQuality();
	}

	public void PrivacyBtn_OnClick()
	{
		Application.OpenURL("http://www.studio.example/privacy.php");
	}

	public void QualityBtn_OnClick()
	{
		SaveData.HighQuality = !SaveData.HighQuality;

		SetQuality();
	}

	public void ResumeBtn_OnClick()
	{
		// Animations resume and the paused flag clears before MenuManager resumes the game.
		MenuManager.Instance.ResumeAniations (); 
		GameData.IsPaused = false; 
		MenuManager.Instance.ResumeGame ();    }

	public void MuteBtn_OnClick()
	{
		SaveData.Muted = !SaveData.Muted;

		SetSounds();
	}

    public override void MyEnable()
    {
        base.MyEnable();

		PluginInterface.GoogleAnalyticsInstance.LogPageView("Pause Screen");
    }

	void SetSounds()
	{
		if(SaveData.Muted)
		{
			muteSprite.sprite = radiobutton;
			// AudioListener.volume is global, so this silences all audio, not only the
			// audioListener field.
			AudioListener.volume = 0;
		}
		else
		{
			muteSprite.sprite = radiobuttonPressed;
			AudioListener.volume = 1;
		}
	}

	void SetQuality()
	{
		// High quality gives gameLight hard shadows and a 60 fps target; otherwise no shadows and
		// 30 fps.
		if(SaveData.HighQuality)
		{
			gameLight.shadows = LightShadows.Hard;
			Application.targetFrameRate = 60;
			qualitySprite.sprite = radiobutton;
		}
		else
		{
			gameLight.shadows = LightShadows.None;
			qualitySprite.sprite = radiobuttonPressed;
			Application.targetFrameRate = 30;
		}
	}

    public void GoHome()
    {
        MenuManager.Instance.PauseHome();
    }
}
