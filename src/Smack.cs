/*
 * Runs the bank-smash round: it starts the opening sequence, begins play when the timer animation
 * event fires, counts down the time limit, and turns taps into destruction. Other components
 * listen through Smacked, Coin and Death. Death is raised either when time runs out or after the
 * bank explosion finishes. Coins and small explosions are tied to fixed destruction thresholds,
 * and reaching 100 ends the round with the getaway and the explosion.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Smack : MonoBehaviour
{
    [SerializeField]
    BSOpenSequence openSequence = default;
    [SerializeField]
    AnimationEventReceiver timerEvent = default;
    [SerializeField]
    TextMeshProUGUI timerText = default;
    [SerializeField]
    TextMeshProUGUI gameOverText = default;
    [SerializeField]
    Image coinImage = default;
    [SerializeField]
    Image coinScoreImage = default;
    [SerializeField]
    GameObject bank = default;
    [SerializeField]
    GameObject explosion = default;
    [SerializeField]
    GameObject cow = default;
    [SerializeField]
    GameObject[] miniExplosions = default;
    [SerializeField]
    GameObject[] smoke = default;

    public System.Action<int> Smacked;
    public System.Action Death;
    public System.Action<int> Coin;

    float timeLeft;
    bool changingColor;
    /// <summary>
    /// Seconds per round; also passed to the siren so its fade-in lasts the whole round.
    /// </summary>
    int timelimit = 15;
    [HideInInspector]
    public bool playing;
    [HideInInspector]
    public bool gameComplete;
    [HideInInspector]
    public int destructionAmount;
    /// <summary>
    /// Destruction added per tap; at one per tap the bank falls after 100 taps.
    /// </summary>
    int destructionSteps = 1;

    private void Start()
    {
        timeLeft = timelimit;
        timerEvent.AnimationEvent += Play;
        openSequence.StartSequence();
    }

    private void Play()
    {
        playing = true;
        BSAudio.PlayAlarmBells();
        BSAudio.PlaySirens(timelimit);
    }

    private void Update()
    {
        // The countdown runs only while playing and before the bank is smashed, so finishing early
        // freezes it.
        if (playing && !gameComplete)
        {
            if (timeLeft > 0)
            {
                timeLeft -= Time.deltaTime;
                // CeilToInt shows 4.2 seconds as 5, so the display reads 1 until the time fully
                // expires.
                timerText.text = "Police Arrive In: " + Mathf.CeilToInt(timeLeft);
                // At five seconds or less, a blue and red flashing coroutine starts once; the flag
                // keeps it from restarting each frame.
                if(timeLeft <= 5)
                {
                    if(!changingColor)
                    {
                        changingColor = true;
                        StartCoroutine(ChangeColor());
                    }
                }
                else
                {
                    timerText.color = timeLeft <= 5 ? Color.red : Color.white;
                }
            }
            else
            {
                // Clearing playing makes this branch run just once and stops Tap from scoring.
                playing = false;
                timerText.text = "Police Arrive In: 0";
                openSequence.PoliceArrival();
                gameOverText.text = "Game Over";
                Death.Invoke();
            }
        }
    }

    public void Tap()
    {
        if (playing)
        {            
            destructionAmount += destructionSteps;
            Smacked.Invoke(destructionSteps);
            // Picks one of ten smoke prefabs, so smoke needs at least ten entries. Clones go under
            // the first entry's parent and destroy themselves when their particles stop.
            int i = UnityEngine.Random.Range(0, 10);
            GameObject go = GameObject.Instantiate(smoke[i], smoke[0].transform.parent);
            var main = go.GetComponent<ParticleSystem>().main;
            main.stopAction = ParticleSystemStopAction.Destroy;
            go.SetActive(true);
            // Thresholds are checked by exact value, which matches because the amount grows by
            // one; the six payouts total 25 coins, and 100 ends the round.
            switch (destructionAmount)
            {
                case 10:
                    Coin(1);
                    PlaySmallExplosion(0);
                    break;
                case 20:
                    Coin(2);
                    PlaySmallExplosion(1);
                    break;
                case 30:
                    Coin(3);
                    PlaySmallExplosion(2);
                    break;
                case 50:
                    Coin(4);
                    PlaySmallExplosion(3);
                    break;
                case 70:
                    Coin(5);
                    PlaySmallExplosion(4);
                    break;
                case 100:                    
                    gameComplete = true;
                    playing = false;
                    Coin(10);
                    openSequence.GetawaySequence();
                    gameOverText.text = "Bank Smashed";
                    StartCoroutine(BankExplosion());
                    break;
            }
        }
    }

    void PlaySmallExplosion(int index)
    {
        miniExplosions[index].SetActive(true);
        BSAudio.PlaySmallExplosion();
    }

    /// <summary>
    /// Waits a second, fires every mini explosion 0.2 seconds apart, then the big explosion, swaps
    /// the bank for the cow, and raises Death.
    /// </summary>
    IEnumerator BankExplosion()
    {
        yield return new WaitForSeconds(1);
        for(int i = 0; i < miniExplosions.Length; i++)
        {
            PlaySmallExplosion(i);
            yield return new WaitForSeconds(0.2f);
        }
        explosion.SetActive(true);
        BSAudio.PlayBigExplosion();
        yield return new WaitForSeconds(0.2f);        
        cow.SetActive(true);
        BSAudio.PlayCow();        
        bank.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        Death.Invoke();
    }

    IEnumerator ChangeColor()
    {
        bool blue = true;
        while (true)
        {
            timerText.color = blue ? Color.blue : Color.red;
            blue = !blue;
            yield return new WaitForSeconds(0.5f);
        }
    }
}
