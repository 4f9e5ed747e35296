/*
 * Plays one clip as a one-shot through the shared AudioManager each time this object is enabled.
 */
using UnityEngine;

public class AudioClipOnAwake : MonoBehaviour
{
    public AudioClip clip;
    public bool overrideMute;
    [Range(0, 1)]
    public float volume = 1f;

    // Use this for initialization
    void OnEnable()
    {
        AudioManager.Instance.PlaySound(this.clip, overrideMute, volume);
    }
}
