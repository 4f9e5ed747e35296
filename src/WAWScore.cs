/*
 * Counts one point for each Whacked event and shows it as "Score: n", then logs the final score as
 * an analytics event on Death.
 */
using UnityEngine;
using TMPro;

public class WAWScore : MonoBehaviour
{
    [SerializeField] private Whack whack = default;
    [SerializeField] private TMP_Text scoreText = default;

    private int currentScore;
    private int scorePerGate = 1;

    private void Start()
    {
        // Without a Whack reference nothing is subscribed, so the score stays 0.
        if (whack != null)
        {
            whack.Whacked += ScorePoint;
            whack.Death += Death;
        }
    }

    public void ScorePoint()
    {
        currentScore += scorePerGate;
        scoreText.text = "Score: " + currentScore;
    }

    public void Death()
    {
        PluginInterface.GoogleAnalyticsInstance.LogEvent("Minigame", "Worm Mini Game", "Score: " + currentScore, 0);
    }
}
