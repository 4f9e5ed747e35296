/*
 * Reports whether its ParticleSystem has finished, fetching the system lazily if IsFinished runs
 * before Start; subclasses may override the check.
 */
using UnityEngine;
public class FXControl : MonoBehaviour
{
    protected ParticleSystem particle;

    void Start()
    {
        particle = GetComponent<ParticleSystem> ();

    }

	public virtual bool IsFinished()
	{
        if (particle == null)
        {
            particle = GetComponent<ParticleSystem>();
        }

	    return !particle.IsAlive ();
	}
}
