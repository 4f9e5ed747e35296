/*
 * Only holds an inspector list of GameObjects; this class does nothing with it.
 */
using UnityEngine;

public class DisableOnWeb : MonoBehaviour {

    public GameObject[] disableOnWeb;
}
