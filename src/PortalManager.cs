using UnityEngine;

/// <summary>
/// The portals to the mini-games: the popups that offer them and the objects in the world.
/// </summary>
public class PortalManager : MonoBehaviour
{
    public GameObject[] portals;
    public GameObject[] portalObjects;

    public void HidePortals()
    {
        foreach (GameObject portal in portals)
        {
            portal.SetActive(false);
        }
        HidePortalObjects();
    }

    public void HidePortalObjects()
    {
        foreach (GameObject portalObject in portalObjects)
        {
            portalObject.SetActive(false);
        }
    }
}
