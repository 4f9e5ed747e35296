/*
 * Base class for the screens that MenuManager switches between. MenuManager calls these hooks, and
 * by default enabling or disabling only toggles Panel when one is assigned.
 */
using UnityEngine;
using TMPro;

public abstract class Menu : MonoBehaviour
{
    public GameObject Panel;
    public virtual void MyUpdate()
    {
    }
    public virtual void MyStart()
    {

    }
    public virtual void MyEnable()
    {
        if(Panel != null)
        {
            Panel.SetActive(true);
        }
    }
    public virtual void MyDisable()
    {
        if (Panel != null)
        {
            Panel.SetActive(false);
        }
    }
}
