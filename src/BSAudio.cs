/*
 * Plays the game's sound effects through static methods that reach a single instance stored in
 * Manager by Awake, so no call works before that Awake has run. One-shot effects share the
 * object's own AudioSource, while alarm bells get a second, looping source added at runtime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BSAudio : MonoBehaviour
{
    public static BSAudio Manager;

    AudioSource source;
    AudioSource alarmSource;

    [SerializeField]
    AudioClip smallExplosion = default;
    [SerializeField]
    AudioClip bigExplosion = default;
    [SerializeField]
    AudioClip coin = default;
    [SerializeField]
    AudioClip cow = default;
    [SerializeField]
    AudioClip siren = default;
    [SerializeField]
    AudioClip hit = default;
    [SerializeField]
    AudioClip alarmBells = default;
    [SerializeField]
    AudioClip scream = default;

    int screams = 0;

    private void Awake()
    {
        Manager = this;
        source = GetComponent<AudioSource>();
        alarmSource = gameObject.AddComponent<AudioSource>();
        alarmSource.loop = true;
    }

    void Start()
    {
        
    }

    public static void PlaySmallExplosion()
    {
        Manager.source.PlayOneShot(Manager.smallExplosion);
    }

    public static void PlayBigExplosion()
    {
        Manager.source.PlayOneShot(Manager.bigExplosion);
    }

    public static void PlayCoin()
    {
        Manager.source.PlayOneShot(Manager.coin);
    }

    public static void PlayCow()
    {
        Manager.source.PlayOneShot(Manager.cow);
    }

    /// <summary>
    /// The siren clip starts silent on the main source, and a coroutine raises its volume linearly
    /// to full over gameLength seconds; with a 15 second game the volume reaches 0.5 after 7.5
    /// seconds.
    /// </summary>
    public static void PlaySirens(float gameLength)
    {
        Manager.source.clip = Manager.siren;
        Manager.source.volume = 0.0f;
        Manager.StartSirens(gameLength);
    }

    void StartSirens(float gameLength)
    {
        source.Play();
        StartCoroutine(PlaySirensInceasing(gameLength));
    }

    IEnumerator PlaySirensInceasing(float gamelength)
    {
        float t = 0;
        float sirenLength = Manager.siren.length;
        while(t < gamelength)
        {
            t += Time.deltaTime;
            Manager.source.volume = t / gamelength;
            yield return null;
        }
    }

    public static void PlayHit()
    {
        Manager.source.PlayOneShot(Manager.hit);
    }

    public static void PlayAlarmBells()
    {
        Manager.alarmSource.clip = Manager.alarmBells;
        Manager.alarmSource.Play();
    }

    public static void PlayScream()
    {
        // The counter only ever rises, so the scream plays on the first call only and later calls
        // do nothing.
        if(Manager.screams <= 0)
        {
            Manager.screams++;
            Manager.source.PlayOneShot(Manager.scream);
        }
    }
}
