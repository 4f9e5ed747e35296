using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools the attack particles: a finished one is played again before a new copy is made.
/// </summary>
public class FXManager : Singleton<FXManager>
{
    public GameObject attackParticle;
    public AudioClip hitSound;

    List<FXControl> attackParticles = new List<FXControl>();

    /// <summary>
    /// Callers that play their own sound pass false.
    /// </summary>
    public GameObject GetAttackParticle(bool playSound = true)
    {
        FXControl particle = null;
        for (int i = 0; i < attackParticles.Count; i++)
        {
            if (attackParticles[i].IsFinished())
            {
                particle = attackParticles[i];
                break;
            }
        }
        if (particle == null)
        {
            particle = Instantiate(attackParticle, transform).GetComponent<FXControl>();
            attackParticles.Add(particle);
        }
        particle.GetComponent<ParticleSystem>().Play();

        if (playSound)
        {
            AudioManager.Instance.PlaySound(hitSound);
        }
        return particle.gameObject;
    }
}
