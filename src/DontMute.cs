/*
 * Empty marker component: AudioManager.MuteAllGameSounds skips any AudioSource on an object that
 * carries it.
 */
using UnityEngine;

public class DontMute : MonoBehaviour {
	
}
