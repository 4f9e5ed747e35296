/*
 * Clears existing particles whenever the object is enabled, so each reuse starts empty.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleClear : MonoBehaviour
{
    ParticleSystem parts;
    void Awake()
    {
        parts = GetComponent<ParticleSystem>();
    }

    void OnEnable()
    {
        parts.Clear();
    }
}
