/*
 * Hides the popup's own GameObject when its close button is clicked.
 */
using UnityEngine;

public class PortalPopup : MonoBehaviour
{
    public void CloseOnClick()
    {
        gameObject.SetActive(false);
    }
}
