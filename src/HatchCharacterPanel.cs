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

    // The gift-queue entry that opened this panel.
    System.Action entry;

    public void MyEnable()
    {
        entry = MenuManager.Instance.GiftBoxMenuList[0];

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
    /// The egg screen's Play takes this panel's entry off the gift queue; the overlay goes with it.
    /// </summary>
    void Update()
    {
        List<System.Action> queue = MenuManager.Instance.GiftBoxMenuList;
        if (queue.Count == 0 || queue[0] != entry)
        {
            gameObject.SetActive(false);
        }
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
