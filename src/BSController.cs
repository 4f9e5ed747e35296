/*
 * Sets the BankSmash scene active at start and, when Smack reports death, plays a flash and
 * game-over sequence before revealing the portal transition. SceneTransitionHidden shows the
 * countdown timer, and SceneTranstionShown unloads the BankSmash scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BSController : MonoBehaviour
{
    [SerializeField]
    GameObject countdownTimer = default;
    [SerializeField]
    GameObject whiteFlash = default;
    [SerializeField]
    GameObject gameOver = default;
    [SerializeField]
    PortalTransition portalTran = default;
    [SerializeField]
    Smack smack = default;

    string sceneName = "BankSmash";

    void Start()
    {
        smack.Death += OnDeath;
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

    /// <summary>
    /// After a 0.2 second pause the white flash blinks three times, each cycle taking 0.4 seconds.
    /// Game over then shows for two seconds before the portal appears, about 3.4 seconds in all.
    /// </summary>
    IEnumerator DeathSequence()
    {
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.2f);
            whiteFlash.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            whiteFlash.SetActive(false);
        }
        gameOver.SetActive(true);
        yield return new WaitForSeconds(2);
        portalTran.ShowPortal();
    }
}
