/*
 * Runs the egg-hatching reveal for a bought character. SetCharacter stores the id and egg type,
 * then MyEnable resets the texts, starburst, egg animators and leftover models, and mutes game
 * sounds. While the egg is closed, Update repeats the pre-hatch sound every 1.4 seconds. A tap
 * calls OpenEgg once, which plays the open animation, spawns and scales up the character (and its
 * first bundled character, if any), and records the unlocks and selection in SaveData. After half
 * a second the description lines and play button appear, and the play button then steps through
 * the gift-box menu list.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class BoughtCharacterUnlockScreen : Menu
{
	public GameObject playBtn;
	public Animator eggAnimator;
	public Animator dragonEggAnimator;
	/// <summary>
	/// previousMonster holds the spawned main model so Update can spin it and MyEnable or OnDisable
	/// can destroy it; previousMonster2 holds the bundled model.
	/// </summary>
	public GameObject previousMonster;
	public GameObject previousMonster2;

	public GameController gameRoot;
	public TextMeshProUGUI tapToHatchText; //"Tap To hatch"

	public Animator eggHolder;

	/// <summary>
	/// Set by SetCharacter and used by OpenEgg to look up the prefab, so SetCharacter must run
	/// before the egg is tapped.
	/// </summary>
	string currentCharacter;

	/// <summary>
	/// Makes OpenEgg run once per enable however many taps arrive, and stops the pre-hatch sound
	/// loop in Update.
	/// </summary>
	bool openedEgg = false;

	public GameObject starburstHolder;

	public TextMeshProUGUI line1;
	public TextMeshProUGUI line2;
	public TextMeshProUGUI line3;

	public bool isDragon = false;

	/// <summary>
	/// Counts down in Update; at or below zero the pre-hatch sound plays and the count resets to
	/// 1.4 seconds.
	/// </summary>
	float soundTime;

	void OnDisable()
	{
		// Undoes the mute applied in MyEnable.
		AudioManager.Instance.UnMuteAllGameSounds();

		if (previousMonster != null)
		{
			Destroy(previousMonster.gameObject);
			previousMonster = null;
		}
	}

	/// <summary>
	/// MyEnable reads isDragon to choose which egg to show, so this is called before the screen is
	/// enabled.
	/// </summary>
	public void SetCharacter(string id, bool charIsDragon = false)
	{
		currentCharacter = id;
		isDragon = charIsDragon;
	}

	public override void MyEnable()
	{
		PluginInterface.GoogleAnalyticsInstance.LogPageView("Bought Character Unlock Screen");

		line1.text = string.Empty;
		line2.text = string.Empty;
		line3.text = string.Empty;

		starburstHolder.SetActive(false);

		openedEgg = false;

		AudioManager.Instance.MuteAllGameSounds();

		// Turning the chosen egg off and on again restarts its Animator from its default state.
		if (isDragon)
		{
			eggAnimator.gameObject.SetActive(false);
			dragonEggAnimator.gameObject.SetActive(false);
			dragonEggAnimator.gameObject.SetActive(true);
		}
		else
		{
			dragonEggAnimator.gameObject.SetActive(false);
			eggAnimator.gameObject.SetActive(false);
			eggAnimator.gameObject.SetActive(true);
		}

		// The holder animates while waiting; OpenEgg disables it and zeroes its position and
		// rotation.
		eggHolder.enabled = true;

		// Removes models left from an earlier hatch.
		if (previousMonster != null)
		{
			Destroy(previousMonster.gameObject);
			previousMonster = null;
		}
		if (previousMonster2 != null)
		{
			Destroy(previousMonster2.gameObject);
			previousMonster2 = null;
		}

		tapToHatchText.text = "Tap To hatch";

		playBtn.gameObject.SetActive(false);
	}

	void OpenEgg()
	{
		if (!openedEgg)
		{
			starburstHolder.gameObject.SetActive(true);
			// The starburst starts at zero scale and grows to 1.3 in 0.3 seconds.
			starburstHolder.transform.localScale = Vector3.zero;
			Hashtable itweenArgs = new Hashtable();
			itweenArgs.Add("X", 1.3f);
			itweenArgs.Add("y", 1.3f);
			itweenArgs.Add("z", 1.3f);
			itweenArgs.Add("time", 0.3f);
			itweenArgs.Add("isLocal", true);
			iTween.ScaleTo(starburstHolder, itweenArgs);

			openedEgg = true;

			// Only the shown egg's animator runs, and the holder is stopped and re-centred so the
			// egg opens from a neutral pose.
			eggAnimator.enabled = !isDragon;
			dragonEggAnimator.enabled = isDragon;
			eggHolder.enabled = false;

			eggHolder.transform.localPosition = Vector3.zero;
			eggHolder.transform.localRotation = Quaternion.Euler(Vector3.zero);

			if (isDragon)
			{
				dragonEggAnimator.Play("Open");
			}
			else
			{
				eggAnimator.Play("Open");
			}

			string unlockedId = currentCharacter;

			// The instance is parented under the visible egg, set 0.67 units up and turned 180
			// degrees on Y, then grown from zero to 0.2 scale over 0.5 seconds.
			PlayerController pc = Instantiate(gameRoot.GetCharacterPrefabForId(unlockedId));
			GameObject monster = pc.gameObject;

			if (pc.rampageColorChange)
			{
				pc.material.shader = Shader.Find("TorriRo/Mobile/DiffuseTint");
			}
		
			monster.transform.parent = isDragon?dragonEggAnimator.transform:eggAnimator.transform;
			monster.transform.localPosition = new Vector3(0, 0.67f, 0);
			monster.transform.localRotation = Quaternion.Euler(0, 180, 0);
			monster.transform.localScale = Vector3.zero;

			// Applies layer 19 to the model and every descendant.
			SetLayerRecursively(monster.gameObject, 19);
			
			Hashtable args = new Hashtable();
			args.Add("time", 0.5f);
			args.Add("isLocal", true);
			args.Add("x", 0.2);
			args.Add("y", 0.2);
			args.Add("z", 0.2);

			iTween.ScaleTo(monster, args);
			
			// Unlocks by the prefab's unlockReferenceName but selects by the requested id.
			SaveData.UnlockCharacter(pc.unlockReferenceName); 
			tapToHatchText.text = pc.characterName;
			SaveData.CurrentCharacter = unlockedId;

			// Only the first alsoUnlocks entry is spawned and unlocked; both models share the
			// spawn point, then MoveBy shifts them relatively, the main one 2 units left and the
			// bundled one 2 units right.
			if (pc.alsoUnlocks.Length > 0)
			{
				PlayerController pc2 = Instantiate(pc.alsoUnlocks[0]);
				previousMonster2 = pc2.gameObject;

				if (pc.rampageColorChange)
				{
					pc2.material.shader = Shader.Find("TorriRo/Mobile/DiffuseTint");
				}
				
				previousMonster2.transform.parent = isDragon?dragonEggAnimator.transform:eggAnimator.transform;
				previousMonster2.transform.localPosition = new Vector3(0, 0.67f, 0);
				previousMonster2.transform.localRotation = Quaternion.Euler(0, 180, 0);
				previousMonster2.transform.localScale = Vector3.zero;

				SetLayerRecursively(previousMonster2.gameObject, 19);

				iTween.ScaleTo(previousMonster2, args);

				Hashtable moveArgs = new Hashtable();
				moveArgs.Add("time", 0.5f);
				moveArgs.Add("isLocal", true);
				moveArgs.Add("x", -2);
				iTween.MoveBy(monster, moveArgs);
				// Hashtable.Add throws on an existing key, so x is removed before being re-added.
				moveArgs.Remove("x");
				moveArgs.Add("x", 2);
				iTween.MoveBy(previousMonster2, moveArgs);

				tapToHatchText.text = pc.characterName + " & " + pc2.characterName;

				SaveData.UnlockCharacter(pc2.unlockReferenceName); 

				// The bundled character becomes current only if character select currently shows
				// it; otherwise the requested id stays selected.
				if (MenuManager.Instance.characterSelect.CurrentMonster == pc2.unlockReferenceName)
				{
					SaveData.CurrentCharacter = pc2.unlockReferenceName;
				}
			}

			StartCoroutine(ShowPlayBtn());

			previousMonster = monster;

			soundTime = 0;

			AudioManager.Instance.PlaySound(AudioManager.Instance.newHatchSound, true);

			StartCoroutine(SetLines(pc));
		}
	}

	/// <summary>
	/// Fills up to the first three characterSelectLines after 0.5 seconds; missing lines stay empty
	/// from MyEnable.
	/// </summary>
	IEnumerator SetLines(PlayerController pc)
	{
		yield return new WaitForSeconds(0.5f);

		if (pc.characterSelectLines.Length > 0)
		{
			line1.text = pc.characterSelectLines[0];
		}
		if (pc.characterSelectLines.Length > 1)
		{
			line2.text = pc.characterSelectLines[1];
		}
		if (pc.characterSelectLines.Length > 2)
		{
			line3.text = pc.characterSelectLines[2];
		}

	}

	void Update()
	{
		if (previousMonster != null)
		{
			// Spins the main model 90 degrees per second around Y, independent of frame rate.
			previousMonster.transform.Rotate(new Vector3(0, Time.deltaTime * 90, 0));
		}

		if (!openedEgg)
		{
			soundTime -= Time.deltaTime;

			if (soundTime <= 0)
			{
				soundTime = 1.4f;

				AudioManager.Instance.PlaySound(AudioManager.Instance.beforeHatchSound, true);
			}
		}

		starburstHolder.transform.Rotate(0, 0, -Time.deltaTime * 90);
	}

	/// <summary>
	/// Depth-first: sets this object's layer, then recurses into each child transform.
	/// </summary>
	void SetLayerRecursively(GameObject obj, int newLayer)
	{
		obj.layer = newLayer;
	 
		foreach (Transform child in obj.transform)
		{
			SetLayerRecursively(child.gameObject, newLayer);
		}
	}

	/// <summary>
	/// Waits out the 0.5 second scale-up before showing the play button.
	/// </summary>
	IEnumerator ShowPlayBtn()
	{
		yield return new WaitForSeconds(0.5f);
		playBtn.gameObject.SetActive(true);
	}

	// Touch Area on click event
	public void TouchArea_OnClick()
	{
		OpenEgg();
	}
	// Play btn on click event
	public void PlayBtn_OnClick()
	{
		Debug.Log("screen count = " + MenuManager.Instance.GiftBoxMenuList.Count);
		// With a count of 2, the front entry is removed and the new front is invoked after going
		// back; with a count of 1, or an empty list, the game restarts.
		if (MenuManager.Instance.GiftBoxMenuList.Count > 0)
		{
			MenuManager.Instance.GiftBoxMenuList.RemoveAt(0);
			if (MenuManager.Instance.GiftBoxMenuList.Count > 0)
			{
				MenuManager.Instance.GoToPreviousMenu();
				MenuManager.Instance.GiftBoxMenuList[0].Invoke();
			}
            else
            {
				MenuManager.Instance.RestartGame();
			}
		}
        else
        {
			MenuManager.Instance.RestartGame();
		}
	}
}
