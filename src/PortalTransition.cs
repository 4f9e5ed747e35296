using System.Collections;
using UnityEngine;

/// <summary>
/// The portal over a mini-game scene. HidePortal shrinks it away to open the scene, ShowPortal grows
/// it back to close it; each then tells the scene's controller (SceneTransitionHidden or
/// SceneTranstionShown) by message, as BSController and WAWController share no type.
/// </summary>
public class PortalTransition : MonoBehaviour
{
    [SerializeField] private GameObject controller = default;

    private float duration = 0.5f;

    public void HidePortal()
    {
        StartCoroutine(Scale(Vector3.one, Vector3.zero, "SceneTransitionHidden"));
    }

    public void ShowPortal()
    {
        StartCoroutine(Scale(Vector3.zero, Vector3.one, "SceneTranstionShown"));
    }

    private IEnumerator Scale(Vector3 from, Vector3 to, string message)
    {
        float t = 0f;
        while (t < duration)
        {
            t += Time.deltaTime;
            transform.localScale = Vector3.Lerp(from, to, t / duration);
            yield return null;
        }
        controller.SendMessage(message);
    }
}
