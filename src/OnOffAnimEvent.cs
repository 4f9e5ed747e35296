using UnityEngine;

/// <summary>
/// <para>Simple Version</para> - 
/// Simple Turn On off controller, with a simple Instatiate.
/// </summary>
[RequireComponent(typeof(Animator))]
public class OnOffAnimEvent : MonoBehaviour
{
    [SerializeField] private GameObject[] objects;
    public System.Action meteorAnimationFinished;

    /// <summary>
    /// Switch on all of the objects on the list
    /// </summary>
    private void SwitchOnAll()
    {
        Debug.Log("Anim Event:: SwitchOn");
        // Clearing all objects first leaves the list in a known state before every object is
        // switched on.
        SwitchOffAll();
        foreach (GameObject o in objects)
        {
            o.SetActive(true);
        }
    }

    /// <summary>
    /// <para>Anim Event</para> - 
    /// Turn on a object from the objects List
    /// </summary>
    /// <param name="animEvent"></param>
    public void SwitchOn(AnimationEvent animEvent)
    {
        int obj = animEvent.intParameter;

        Debug.Log("Anim Event:: SwitchOn: obj = " + obj);
        // A negative intParameter means all objects; any other value must be a valid index, or
        // this throws.
        if (obj < 0)
        {
            SwitchOnAll();
            return;
        }

        // The same index is switched off and then on, which restarts that single object's OnEnable
        // without touching the others.
        SwitchOff(animEvent);
        objects[obj].SetActive(true);
    }

    /// <summary>
    /// Switch off all of the objects on the list
    /// </summary>
    private void SwitchOffAll()
    {
        foreach (GameObject o in objects)
        {
            o.SetActive(false);
        }
    }

    /// <summary>
    /// <para>Anim Event</para> - 
    /// Turn off a object from the objects List
    /// </summary>
    /// <param name="animEvent"></param>
    public void SwitchOff(AnimationEvent animEvent)
    {
        int obj = animEvent.intParameter;

        if (obj < 0)
        {
            SwitchOffAll();
            return;
        }
        objects[obj].SetActive(false);
    }

    /// <summary>
    /// Spawns an active copy of an object from the objects list under the same parent.
    /// </summary>
    /// <param name="obj">Index into the objects list</param>
    public void Instatiate(int obj = 0)
    {
        // The copy keeps the original's active state until this line, so a template that is
        // inactive still produces a visible clone.
        GameObject g = Instantiate(objects[obj], objects[obj].transform.parent);
        g.SetActive(true);
    }

	public void AnimationFinished()
	{
        // The callback is invoked only if a listener is set; with none, the event is ignored.
        if(meteorAnimationFinished != null) { meteorAnimationFinished(); }
	}
}
