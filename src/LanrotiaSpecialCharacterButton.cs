/*
 * Drives one character button on the selection screen. It greys the button out while the character
 * is locked and shows a notice badge until the character has been previewed. On click it hands the
 * character to the selection screen. Each frame it copies the screen's background colour onto an
 * overlay image.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LanrotiaSpecialCharacterButton : MonoBehaviour {

    public CharacterSelectScreen charScreen;
    public PlayerController monsterPrefab;
    public Image characterIcon;
    public Image background;
    public Image blendBit;
    public GameObject selectedObject;
    public Image notice;

    private void OnEnable()
    {
        if (SaveData.CharacterUnlocked(monsterPrefab.unlockReferenceName))
        {
            characterIcon.color = Color.white;
            background.color = Color.white;
        }
        else
        {
            characterIcon.color = Color.grey;
            background.color = Color.grey;
        }

        if (notice != null)
        {
            // The badge is visible only while Previewed() is false, so a button without a notice
            // never reaches this line.
            notice.gameObject.SetActive(!this.Previewed());
        }
    }

    public bool Previewed() {
        // A button with no notice badge always counts as already previewed.
        if (notice == null) {
            return true;
        } else {
            return (monsterPrefab.Previewed());
        }
    }

    public void SetSelected(bool selected) {
        selectedObject.SetActive(selected);
    }

    private void Update()
    {
        blendBit.color = charScreen.background.color;
    }

    public void MyClick()
    {
        // The preview flag is stored in PlayerPrefs under "Previewed " plus the unlock name, and
        // the badge is hidden at once.
        if (notice != null) {
            PlayerPrefs.SetInt("Previewed " + monsterPrefab.unlockReferenceName, 1);
            notice.gameObject.SetActive(false);
        }
        
        charScreen.SetMonster(monsterPrefab, null, this);
    }
}
