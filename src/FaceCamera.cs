/*
 * Turns the object toward the main camera every frame, using downward as world up.
 */
using UnityEngine;

public class FaceCamera : MonoBehaviour
{
    public FaceCamera()
    {
    }

    void Start()
    {
    }
    private void Update()
    {
        transform.LookAt(Camera.main.transform.position, -Vector3.up);
    }
}
