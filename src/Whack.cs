/*
 * Runs a tap-the-worm minigame: after an animation event, WormBreach raises a worm, or now and
 * then a coin, from a random hole, and WormDive sinks it and starts the next breach. Update counts
 * the time limit down and passes new touches to Tap while canHit is true; Tap raycasts them, and a
 * worm hit adds a second and speeds play, a coin hit adds a saved coin, and a miss costs a second.
 * The breach, dive and addRemoveSecond fields hold running coroutines so each is stopped before a
 * new one starts, and when time reaches zero the worm sinks and Death is raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Whack : MonoBehaviour
{
    [SerializeField] private GameObject worm = default;
    [SerializeField] private GameObject coin = default;
    [SerializeField] private GameObject explosion = default;
    [SerializeField] private Camera cam = default;

    [SerializeField] private AnimationEventReceiver timerEvent = default;
    [SerializeField] private OpenSequence openSeq = default;

    [SerializeField] private TextMeshProUGUI timerText = default;
    [SerializeField] private TextMeshProUGUI timerAddText = default;

    [SerializeField] private Image coinImage = default;
    [SerializeField] private Image coinScoreImage = default;
    [SerializeField] private Canvas canv = default;

    #region wormholes
    [SerializeField]
    private GameObject[] wormholes = new GameObject[8];
    #endregion

    private GameObject wormClone;
    private GameObject explosionClone;

    private float fullOutPosY;
    private float startPosY = -70f;
    private float breachedPosY = -50f;

    private int timelimit = 20;
    /// <summary>
    /// Grows by 0.01 for each worm hit and scales the rise and dive speeds and the pauses between
    /// them.
    /// </summary>
    private float speedMultiplier = 1f;

    private IEnumerator breach;
    private IEnumerator dive;
    private IEnumerator addRemoveSecond;

    public Action Whacked;
    public Action Death;
    public Action Coin = () => SaveData.Coins++;

    private bool canHit = false;
    private bool playing = false;

    private int wormHoleSpawn;

    private float timeLeft;

    private void Start()
    {
        timeLeft = timelimit;

        // No worm appears until the timer animation raises its event, which calls StartBreaching.
        timerEvent.AnimationEvent += StartBreaching;

        openSeq.StartSequence();
    }

    private void StartBreaching()
    {
        breach = WormBreach();
        StartCoroutine(breach);
        playing = true;
    }

    private void Update()
    {
        GetTouch();

        if(playing)
        {
            if (timeLeft > 0)
            {
                timeLeft -= Time.deltaTime;

                // CeilToInt keeps the shown count from reaching 0 early: 19.2 seconds left
                // displays as 20, and 0.3 displays as 1.
                timerText.text = "Time Left: " + Mathf.CeilToInt(timeLeft);

                timerText.color = timeLeft <= 5 ? Color.red : Color.white;
            }
            else
            {
                // Timeout stops both movement coroutines and starts a fast dive; because WormDive
                // only starts another breach while timeLeft is above 0, the loop ends here.
                playing = false;
                canHit = false;

                if (breach != null)
                {
                    StopCoroutine(breach);
                    breach = null;
                }
                if (dive != null)
                {
                    StopCoroutine(dive);
                    dive = null;
                }

                dive = WormDive(10f);
                StartCoroutine(dive);

                timerText.text = "Time Left: 0";

                WAWAudio.PlayWorm();

                Death();
            }
        }
    }

    private void GetTouch()
    {
        int touchCount = Input.touchCount;
        if (canHit && touchCount > 0)
        {
            for (int i = 0; i < touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    Debug.Log("TAP");
                    Vector3 pos = Input.GetTouch(i).position;

                    Tap(pos);
                }
            }

        }
    }

    private void Tap(Vector3 touchPos)
    {
        RaycastHit hit;

        Ray ray = cam.ScreenPointToRay(touchPos);

        // A ray that hits no collider counts as a miss and costs a second; a hit while the clone
        // is still at or below breachedPosY is ignored with no penalty.
        if (Physics.Raycast(ray, out hit))
        {
            if (wormClone.transform.localPosition.y > breachedPosY)
            {
                Transform trans = hit.transform;

                // Hit objects are told apart by the names that Instantiate gives the worm and coin
                // clones.
                if (trans.name == "Worm(Clone)")
                {
                    canHit = false;
                    Debug.Log("Worm Hit");

                    if (breach != null)
                    {
                        StopCoroutine(breach);
                        breach = null;
                    }
                    if (dive != null)
                    {
                        StopCoroutine(dive);
                        dive = null;
                    }

                    // A hit worm sinks at speed 10, taking about 0.1 s at base speed, and that
                    // dive then starts the next breach.
                    dive = WormDive(10f);
                    StartCoroutine(dive);

                    if (explosionClone != null)
                    {
                        Destroy(explosionClone);
                        explosionClone = null;
                    }

                    explosionClone = Instantiate(explosion, wormholes[wormHoleSpawn].transform.position, wormholes[wormHoleSpawn].transform.rotation);
                    explosionClone.SetActive(true);

                    WAWAudio.PlayExplosion();
                    WAWAudio.PlayHitWorm();

                    Whacked();

                    if (addRemoveSecond != null)
                    {
                        StopCoroutine(addRemoveSecond);
                        addRemoveSecond = null;
                    }

                    // Restarting the popup coroutine means a quick second hit replaces the first
                    // popup instead of letting an older one hide it early.
                    addRemoveSecond = ShowAddSecond();
                    StartCoroutine(addRemoveSecond);
                }
                else if (trans.name == "Coin(Clone)")
                {
                    canHit = false;
                    Debug.Log("Coin Hit");

                    if (breach != null)
                    {
                        StopCoroutine(breach);
                        breach = null;
                    }
                    // A dive that is already running is left alone; either way the next breach
                    // comes from the end of that dive while the hidden clone sinks.
                    if (dive == null)
                    {
                        dive = WormDive(3f);
                        StartCoroutine(dive);
                    }

                    wormClone.SetActive(false);

                    StartCoroutine(CoinLerp());

                    WAWAudio.PlayCoin();
                    Coin();
                }
                else
                {
                    ClickFail();
                }
            }
        }
        else
        {
            ClickFail();
        }
    }

    private void ClickFail()
    {
        if (addRemoveSecond != null)
        {
            StopCoroutine(addRemoveSecond);
            addRemoveSecond = null;
        }

        addRemoveSecond = ShowMinusSecond();
        StartCoroutine(addRemoveSecond);
    }

    private IEnumerator ShowAddSecond()
    {
        timeLeft++;

        speedMultiplier += 0.01f;

        timerAddText.text = "+1";
        timerAddText.color = Color.green;
        timerAddText.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        timerAddText.gameObject.SetActive(false);
    }

    private IEnumerator ShowMinusSecond()
    {
        timeLeft--;

        timerAddText.text = "-1";
        timerAddText.color = Color.red;
        timerAddText.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        timerAddText.gameObject.SetActive(false);

    }

    private IEnumerator CoinLerp()
    {
        // The viewport position, 0 to 1 on each axis, is shifted by 0.5 and scaled by the canvas
        // size: viewport (0.75, 0.5) on a 1080 by 1920 canvas gives (270, 0).
        Vector2 startPos = cam.WorldToViewportPoint(wormholes[wormHoleSpawn].transform.position);
        startPos.x -= 0.5f;
        startPos.y -= 0.5f;

        RectTransform canvRect = canv.GetComponent<RectTransform>();
        float canvX = (canvRect.sizeDelta.x * startPos.x);
        float canvY = (canvRect.sizeDelta.y * startPos.y);

        coinImage.rectTransform.localPosition = new Vector2(canvX, canvY);

        coinImage.gameObject.SetActive(true);

        Vector3 coinPos = coinImage.transform.position;
        Vector3 endPos = coinScoreImage.transform.position;

        float t = 0f;
        float timeAllowed = 0.3f;
        while (t < timeAllowed)
        {
            t += Time.deltaTime;

            coinImage.transform.position = Vector3.Slerp(coinPos, endPos, t / timeAllowed);

            yield return null; 
        }

        coinImage.gameObject.SetActive(false);
    }

    private IEnumerator WormBreach()
    {
        canHit = true;
        dive = null;

        if (wormClone != null)
        {
            Destroy(wormClone);
            wormClone = null;
        }

        // Rerolls until the hole differs from the last one, so a worm never appears in the same
        // hole twice in a row.
        int rng = UnityEngine.Random.Range(0, 8);
        while (rng == wormHoleSpawn)
        {
            Debug.Log("rng == wormholespawn");
            rng = UnityEngine.Random.Range(0, 8);
        }
        wormHoleSpawn = rng;

        // Range(0, 100) returns 0 to 99, so values 0 to 89 give a worm (90 percent) and 90 to 99
        // give a coin.
        int drillChance = UnityEngine.Random.Range(0, 100);

        GameObject go = drillChance < 90 ? worm : coin;

        // The clone is parented to the hole, so the local Y heights below are relative to it.
        wormClone = Instantiate(go, wormholes[rng].transform.position, worm.transform.rotation, wormholes[rng].transform);

        wormClone.SetActive(true);

        Vector3 clonePos = wormClone.transform.localPosition;

        wormClone.transform.localPosition = new Vector3(clonePos.x, startPosY, clonePos.z);

        float t = 0f;
        float timeAllowed = 1f;
        while (t < timeAllowed)
        {
            // t reaches 1 in about 1/(3 × speedMultiplier) seconds: 0.33 s at the start and 0.30 s
            // after ten worm hits (multiplier 1.1).
            t += (Time.deltaTime * 3 * speedMultiplier);

            wormClone.transform.localPosition = new Vector3(clonePos.x, Mathf.Lerp(startPosY, fullOutPosY, t), clonePos.z);

            yield return null;
        }

        // The worm holds at the top for 0.2 s divided by the multiplier (0.18 s at 1.1) before its
        // normal dive at speed 3.
        yield return new WaitForSeconds(0.2f / speedMultiplier);

        dive = WormDive();
        StartCoroutine(dive);
    }

    private IEnumerator WormDive(float speed = 3f)
    {
        // Sinking starts from wherever the clone is now, so a worm hit mid-rise drops from its
        // current height.
        Vector3 clonePos = wormClone.transform.localPosition;

        float t = 0f;
        float timeAllowed = 1f;
        while (t < timeAllowed)
        {
            t += (Time.deltaTime * speed * speedMultiplier);

            wormClone.transform.localPosition = new Vector3(clonePos.x, Mathf.Lerp(clonePos.y, startPosY, t), clonePos.z);

            yield return null;
        }

        yield return new WaitForSeconds(0.2f / speedMultiplier);

        if (timeLeft > 0)
        {
            breach = WormBreach();
            StartCoroutine(breach);
        }
    }
}
