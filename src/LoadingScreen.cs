/*
 * Animates a loading overlay. On enable it makes the backdrop opaque and input-blocking, slides
 * the text in from 1000 units to the right, then fades the backdrop and lets input through.
 * RemoveText slides the text out to the left and then deactivates the whole overlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LoadingScreen : MonoBehaviour {

    public TextMeshProUGUI text;
    public RectTransform textTransform;
    public Image back;
    private Vector2 startPos = new Vector2(0f, 157f);

    private void OnEnable()
    {
        back.raycastTarget = true;
        Color c = back.color;
        c.a = 1f;
        back.color = c;

        c = text.color;
        c.a = 1f;
        text.color = c;

        textTransform.anchoredPosition = new Vector2(textTransform.anchoredPosition.x + 1000f, textTransform.anchoredPosition.y);
        StartCoroutine(MoveText());
    }

    IEnumerator MoveText()
    {
        float time = 0f;
        while (time < 1f)
        {
            // A speed factor of 2 gives about half a second for the slide. Lerp clamps, so
            // overshooting 1 lands exactly on startPos.
            time += Time.deltaTime * 2f;
            textTransform.anchoredPosition = Vector2.Lerp(startPos + new Vector2(1000f, 0f), startPos, time);
            yield return new WaitForEndOfFrame();
        }

        Color c = back.color;
        time = 0f;
        while (time < 1f)
        {
            // A factor of 3 fades the backdrop in about a third of a second, while the text alpha
            // stays at 1.
            time += Time.deltaTime * 3f;
            c.a = 1f - time;
            back.color = c;
            yield return new WaitForEndOfFrame();
        }

        // Only after the fade do clicks pass through the backdrop.
        back.raycastTarget = false;
    }

    public void RemoveText()
    {
        StartCoroutine(HideText());
    }

    IEnumerator HideText()
    {
        float time = 0f;
        while (time < 1f)
        {
            time += Time.deltaTime * 2f;
            text.transform.localPosition = Vector3.Lerp(startPos, startPos + new Vector2(-1000f, 0f), time);
            yield return new WaitForEndOfFrame();
        }
        gameObject.SetActive(false);
    }
}
