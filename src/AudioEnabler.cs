/*
 * Unmutes every game sound the AudioManager muted, once, after waiting for two end-of-frame points
 * following this object's Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioEnabler : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        StartCoroutine(UnMute());
    }

    IEnumerator UnMute()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        AudioManager.Instance.UnMuteAllGameSounds();
    }
}
