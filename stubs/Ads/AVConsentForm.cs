// Stand-in for the ad consent form: whether the player is in the EEA (or unknown) is set by the
// host; Show opens the popup, which stays open.
using UnityEngine;

public class AVConsentForm : MonoBehaviour
{
    public static bool isInEEAOrUnknown;

    private bool popupActive;

    public void Show()
    {
        Debug.Log("Consent form shown");
        popupActive = true;
    }

    public bool IsPopupActive()
    {
        return popupActive;
    }
}
