/*
 * Animates a UI Image as a ringing alarm bell, repeating for as long as its GameObject stays
 * active in the hierarchy. Each time the component is enabled, it caches the Image and starts the
 * Animate coroutine. In sprite mode the coroutine steps through the sprites array with a 0.01 s
 * wait per frame. Otherwise it grows the image by 20%, runs two swing cycles and shrinks it back.
 * Scale and rotation are written straight to the Image's transform every frame, so nothing else
 * should drive that transform while this runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AlarmClock : MonoBehaviour {

    [SerializeField]
    private Sprite[] sprites;
    /// <summary>
    /// Only the sprite branch uses this cached Image; the rotation branch looks the Image up again
    /// every frame.
    /// </summary>
    private Image img;

    //settings
    [SerializeField]
    private bool useSprites = false;
    [SerializeField]
    private float maxSwingAngle = 4f; //controls the angle of the bell swing
    [SerializeField]
    private float swingSpeed = 10f; //controls the speed at which bell swings

    private void Start()
    {
    }

    private void OnEnable()
    {
        img = GetComponent<Image>();
        // A new coroutine starts on every enable.
        StartCoroutine(Animate());
    }

    private IEnumerator Animate()
    {
        // The condition is checked only after a whole cycle has finished.
        while (gameObject.activeInHierarchy)
        {
            if (useSprites)
            {
                for (int i = 0; i < sprites.Length; i++)
                {
                    img.sprite = sprites[i];
                    yield return new WaitForSeconds(0.01f);
                }
            }
            else
            {
                //Mesh Rotation.
                float t = 0f;
                float timeAllowed = 1f;
                float lerpVal = 0f;

                //lerp image from normal to larger body size
                while (t < timeAllowed)
                {
                    // Lerp clamps t, so the last frame lands exactly on 1.2 even when t overshoots
                    // 1.
                    t += Time.deltaTime * (this.swingSpeed / 5f);
                    this.gameObject.GetComponent<Image>().transform.localScale = Vector3.Lerp(Vector3.one, Vector3.one * 1.2f, t);
                    yield return null;
                }

                //swing back and forth 
                for (int i = 0; i < 2; i++)
                {
                    //swing left
                    t = 0f;
                    while (t < timeAllowed)
                    {
                        t += Time.deltaTime * this.swingSpeed;
                        // The Z angle is -max plus lerpVal, so this phase moves from 0 to -max,
                        // tilting left.
                        lerpVal = Mathf.Lerp(this.maxSwingAngle, 0f, t);
                        this.gameObject.GetComponent<Image>().transform.localRotation = Quaternion.Euler(0f, 0f, -maxSwingAngle + lerpVal);
                        yield return null;
                    }
                    //swing right, super fast
                    t = 0f;
                    while (t < timeAllowed)
                    {
                        t += Time.deltaTime * this.swingSpeed;
                        lerpVal = Mathf.Lerp(0f, this.maxSwingAngle, t);
                        this.gameObject.GetComponent<Image>().transform.localRotation = Quaternion.Euler(0f, 0f, -maxSwingAngle + lerpVal);
                        yield return null;
                    }

                    //swing far right because movie timings
                    t = 0f;
                    while (t < timeAllowed)
                    {
                        t += Time.deltaTime * this.swingSpeed;
                        // lerpVal goes from max to 2·max here, so the angle moves from 0 to +max.
                        lerpVal = Mathf.Lerp(this.maxSwingAngle, this.maxSwingAngle * 2f, t);
                        this.gameObject.GetComponent<Image>().transform.localRotation = Quaternion.Euler(0f, 0f, -maxSwingAngle + lerpVal);
                        yield return null;
                    }
                    //swing left
                    t = 0f;
                    while (t < timeAllowed)
                    {
                        t += Time.deltaTime * this.swingSpeed;
                        lerpVal = Mathf.Lerp((this.maxSwingAngle * 2f), this.maxSwingAngle, t);
                        this.gameObject.GetComponent<Image>().transform.localRotation = Quaternion.Euler(0f, 0f, -maxSwingAngle + lerpVal);
                        yield return null;
                    }
                    // Snaps the bell upright at the end of each of the two swing cycles.
                    gameObject.GetComponent<Image>().transform.localRotation = Quaternion.Euler(Vector3.zero);

                }
                //lerp image from larger body to normal size
                t = 0f;
                while (t < timeAllowed)
                {
                    t += Time.deltaTime * (this.swingSpeed / 5f);
                    // Mirrors the grow phase: it runs at the same rate and ends at exactly scale
                    // 1.
                    this.gameObject.GetComponent<Image>().transform.localScale = Vector3.Lerp(Vector3.one * 1.2f, Vector3.one, t);
                    yield return null;
                }
            }


        }

    }
	
}
