/*
 * Counts one point per smack, whatever damage is passed, and shows it. On death it logs the final
 * score as a minigame event to analytics.
 */
using TMPro;
using UnityEngine;

public class BSScore : MonoBehaviour
{
    [SerializeField]
    Smack smack = default;
    [SerializeField]
    TMP_Text scoreText = default;

    int currentScore = 0;
    int scorePerGate = 1;

    private void Start()
    {
        // Without a Smack reference neither event is subscribed, and the score stays at zero.
        if(smack != null)
        {
            smack.Smacked += ScorePoint;
            smack.Death += Death;
        }
    }
    public void ScorePoint(int damage)
    {
        currentScore += scorePerGate;
        scoreText.text = "Score: " + currentScore;
    }

    public void Death()
    {
        PluginInterface.GoogleAnalyticsInstance.LogEvent("Minigame", "Bank Smash Mini Game", "Score: " + currentScore, 0L);
    }
}
