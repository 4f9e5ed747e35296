/*
 * Plays one-shot clips through a single scene instance: Awake stores the instance and its
 * AudioSource statically, and the static Play methods reach through it, so they need Awake to have
 * run.
 */
using UnityEngine;

public class WAWAudio : MonoBehaviour
{
    public static WAWAudio Manager;

    AudioSource source;

    [SerializeField]
    AudioClip worm = default;
    [SerializeField]
    AudioClip hitWorm = default;
    [SerializeField]
    AudioClip explosion = default;
    [SerializeField]
    AudioClip coin = default;

    private void Awake()
    {
        // A second instance's Awake replaces the first as Manager.
        Manager = this;
        source = GetComponent<AudioSource>();
    }

    public static void PlayWorm()
    {
        Manager.source.PlayOneShot(Manager.worm);
    }

    public static void PlayHitWorm()
    {
        Manager.source.PlayOneShot(Manager.hitWorm);
    }

    public static void PlayExplosion()
    {
        Manager.source.PlayOneShot(Manager.explosion);
    }

    public static void PlayCoin()
    {
        Manager.source.PlayOneShot(Manager.coin);
    }
}
