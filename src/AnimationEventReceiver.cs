using UnityEngine;

/// <summary>
/// Sits on the same object as an Animator; a clip's animation event calls OnAnimationEvent, which
/// raises AnimationEvent.
/// </summary>
public class AnimationEventReceiver : MonoBehaviour
{
    public System.Action AnimationEvent;

    public void OnAnimationEvent()
    {
        if (AnimationEvent != null)
        {
            AnimationEvent();
        }
    }
}
