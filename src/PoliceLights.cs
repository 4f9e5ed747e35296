/*
 * Flashes the lights one after another forever: each grows from zero to twice unit scale, then
 * shrinks back, before the next starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PoliceLights : MonoBehaviour
{
    [SerializeField]
    GameObject[] Lights = default;
    [SerializeField]
    float speed = 4;

    void Start()
    {
        // All lights begin hidden at zero scale until the loop reaches them.
        foreach(GameObject light in Lights)
        {
            light.transform.localScale = Vector3.zero;
        }
        StartCoroutine(Flashing());
    }

    IEnumerator Flashing()
    {
        float t = 0;
        float timeAllowed = 1.0f;
        while (true)
        {
            for (int i = 0; i < Lights.Length; i ++)
            {
                t = 0;
                while (t < timeAllowed)
                {
                    // With speed 4 each grow or shrink phase lasts about a quarter second, so one
                    // light's flash takes half a second.
                    t += Time.deltaTime * speed;
                    Lights[i].transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one * 2, t);
                    yield return null;
                }
                t = 0;
                while (t < timeAllowed)
                {
                    t += Time.deltaTime * speed;
                    Lights[i].transform.localScale = Vector3.Lerp(Vector3.one * 2, Vector3.zero, t);
                    yield return null;
                }
            }
            
            
        }
    }
}
