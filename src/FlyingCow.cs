/*
 * On start, moves the object once along a spherical interpolation between two fixed local points
 * over one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlyingCow : MonoBehaviour
{
    Vector3 startPos;
    Vector3 endPos;

    void Start()
    {
        startPos = new Vector3(-46.01f, -13.9f, 201.58f);
        endPos = new Vector3(-72.91f, -4.65f, 221.17f);
        StartCoroutine(FlyingCowMove());
    }

    private void Update()
    {
        
    }

    IEnumerator FlyingCowMove()
    {
        float t = 0;
        float timeAllowed = 1.0f;
        while (t < timeAllowed)
        {
            t += Time.deltaTime;
            // Slerp treats the points as vectors from the origin, so the path curves rather than
            // running straight.
            transform.localPosition = Vector3.Slerp(startPos, endPos, t / timeAllowed);
            yield return null;
        }
    }
}
