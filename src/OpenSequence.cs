using System.Collections;
using UnityEngine;

/// <summary>
/// Opening camera move: the camera starts pulled back from its place in the scene and glides into
/// it.
/// </summary>
public class OpenSequence : MonoBehaviour
{
    [SerializeField] private GameObject cam = default;

    private Vector3 camStartOffset = new Vector3(0f, 20f, -30f);

    public void StartSequence()
    {
        StartCoroutine(CameraSequence());
    }

    private IEnumerator CameraSequence()
    {
        Vector3 camPlayPos = cam.transform.localPosition;
        Vector3 camStartPos = camPlayPos + camStartOffset;
        cam.transform.localPosition = camStartPos;

        float t = 0f;
        float timeAllowed = 1f;
        while (t < timeAllowed)
        {
            // Halving deltaTime stretches the move to 2 s.
            t += Time.deltaTime / 2;
            cam.transform.localPosition = Vector3.Lerp(camStartPos, camPlayPos, t);
            yield return null;
        }
    }
}
