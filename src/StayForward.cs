/*
 * Resets this object's world rotation to identity on every frame.
 */
using UnityEngine;

public class StayForward : MonoBehaviour
{
    void Update()
    {
        transform.rotation = Quaternion.identity;
    }
}
