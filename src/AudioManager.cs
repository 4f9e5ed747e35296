/*
 * Central sound player reached through the static Instance, which is set both on enable and in
 * Start. PlaySound plays clips as one-shots on this object's own AudioSource, but only while the
 * static muted flag is off or the caller overrides it. MuteAllGameSounds disables every
 * AudioSource under gameRoot that lacks a DontMute component and records the ones that were
 * enabled. UnMuteAllGameSounds re-enables exactly those and clears the flag.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
[ExecuteInEditMode]
public class AudioManager : MonoBehaviour {

    public GameObject gameRoot;

    public AudioClip coinSound;
    public AudioClip painSound;
    public AudioClip penguinAttackSound;
    public AudioClip raptarBeamSound;
    public AudioClip electricitySound;
    public AudioClip eatSound;
    public AudioClip openGiftSound;
    public AudioClip openGiftCoinSound;
    public AudioClip newHatchSound;
    public AudioClip beforeHatchSound;
    public AudioClip newspaperSpinSound;
    public AudioClip newspaperLandSound;
    public AudioClip missileSound;
    public AudioClip uiClick;
    public AudioClip deathSound;
    public AudioClip cowSound;
    public AudioClip flap;
    public AudioClip AmmoCollect;
    public AudioClip DragonShoot;
    public AudioClip BulletHit;

    private static AudioManager m_Instance;

    public static AudioManager Instance { get { return m_Instance; } }

    /// <summary>
    /// This starts true, so PlaySound stays silent until UnMuteAllGameSounds runs, unless
    /// overrideMute is passed. Being static, it is shared by every instance.
    /// </summary>
    private static bool muted = true;

    AudioSource audioSource;

    List<AudioSource> mutedSources = new List<AudioSource>();

    public void MuteAllGameSounds()
    {
        AudioSource[] allSounds = gameRoot.GetComponentsInChildren<AudioSource>();

        for (int i = 0; i < allSounds.Length; i++)
        {
            if (allSounds[i].gameObject.GetComponent<DontMute>() == null)
            {
                // Only sources that are enabled at mute time are recorded, so sources that were
                // already off stay off after unmuting.
                if (allSounds[i].enabled)
                {
                    mutedSources.Add(allSounds[i]);
                }
                allSounds[i].enabled = false;
            }
        }

        muted = true;
    }

    void OnEnable()
    {
        m_Instance = this;
    }

    public void UnMuteAllGameSounds()
    {
        for (int i = 0; i < mutedSources.Count; i++)
        {
            mutedSources[i].enabled = true;

        }
        mutedSources.Clear();
        muted = false;
    }

    void Start()
    {
        // PlaySound uses this source, so it needs Start to have run first.
        audioSource = GetComponent<AudioSource>();
        m_Instance = this;        
    }    

    public void PlaySound(AudioClip clip, bool overrideMute = false, float volume = 1f)
    {
        if(!muted || overrideMute)
        {
            audioSource.PlayOneShot(clip, volume);
        }
    }    

}
