/*
 * Drives the end of the worm minigame: when the Whack component raises Death, it flashes a white
 * overlay three times, shows the game-over panel and then reveals the portal. Its two public
 * transition callbacks either show the countdown or unload this scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WAWController : MonoBehaviour
{
    [SerializeField] private GameObject countdownTimer = default;
    [SerializeField] private GameObject whiteFlash = default;
    [SerializeField] private GameObject gameOver = default;
    [SerializeField] private PortalTransition portalTran = default;
    [SerializeField] private Whack whack = default;

    private string sceneName = "WhackAWorm";

    private void Start()
    {
        whack.Death += OnDeath;

        countdownTimer.SetActive(false);
        portalTran.HidePortal();

        SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
    }

    public void OnDeath()
    {
        StartCoroutine(DeathSequence());
    }

    public void SceneTransitionHidden()
    {
        countdownTimer.SetActive(true);
    }

    public void SceneTranstionShown()
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }

    private IEnumerator DeathSequence()
    {
        // Each pass is 0.2 s on and 0.2 s off, so the flashing lasts about 1.2 s before game over
        // appears.
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.2f);
            whiteFlash.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            whiteFlash.SetActive(false);
        }
        gameOver.SetActive(true);

        yield return new WaitForSeconds(2f);
        portalTran.ShowPortal();
    }
}
