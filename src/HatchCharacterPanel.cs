using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Overlay that hatches a free random character through its own egg screen; the current menu stays
/// underneath.
/// </summary>
public class HatchCharacterPanel : MonoBehaviour
{
    public BoughtCharacterUnlockScreen eggScreen;

    public bool fromDeath;

    public void MyEnable()
    {
        // A locked character while any is left, never a locked monthly-event dragon; once all are
        // unlocked, any unlocked one.
        List<PlayerController> locked = new List<PlayerController>();
        List<PlayerController> unlocked = new List<PlayerController>();
        string[] dragons = MenuManager.Instance.monthlyEvent.dragonUnlockRefNames;
        foreach (PlayerController pc in MenuManager.Instance.gameController.GetCharacterPrefabs())
        {
            if (SaveData.CharacterUnlocked(pc.unlockReferenceName))
            {
                unlocked.Add(pc);
            }
            else if (System.Array.IndexOf(dragons, pc.unlockReferenceName) < 0)
            {
                locked.Add(pc);
            }
        }
        List<PlayerController> pool = locked.Count > 0 ? locked : unlocked;

        eggScreen.SetCharacter(pool[Random.Range(0, pool.Count)].purchaseReferenceName);
        eggScreen.MyEnable();
    }

    /// <summary>
    /// Takes this entry off the gift queue and runs the next one, as BoughtCharacterUnlockScreen
    /// does, without leaving the current menu.
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);

        if (MenuManager.Instance.GiftBoxMenuList.Count > 0)
        {
            MenuManager.Instance.GiftBoxMenuList.RemoveAt(0);
            if (MenuManager.Instance.GiftBoxMenuList.Count > 0)
            {
                MenuManager.Instance.GiftBoxMenuList[0].Invoke();
            }
        }
    }
}
