/*
 * Runs a step-by-step controls tutorial. StartTutorial flags the game as in the tutorial, hides
 * gameplay objects and shows the first step, and each ContinueTutorial swaps to the next step.
 * Turn buttons press the HUD buttons and start a hold timer, and CheckContinue advances only once
 * total hold time reaches 2 seconds. EndTutorial restores everything, saves completion and returns
 * the HUD to game mode.
 */
using UnityEngine;

public class ControlTutorial : MonoBehaviour {

    [SerializeField]
    HUD hud;

    [SerializeField]
    GameObject[] itemsToHide;

    [SerializeField]
    GameObject[] tutorialSequence;

    /// <summary>
    /// -1 means no step shown yet, so the first ContinueTutorial shows step 0.
    /// </summary>
    int tutorialIndex = -1;

    bool holding = false;

    float maxHoldToContinue = 2;

    /// <summary>
    /// Accumulates across presses and resets only on advancing; holds of 1.2 and 0.9 seconds total
    /// 2.1, so the second release advances.
    /// </summary>
    float timeHeld = 0;

    public static ControlTutorial manager;

    void Awake()
    {
        // The most recently awakened instance becomes the static manager.
        manager = this;
    }

    void Start ()
	{
	
	}
	
	void Update ()
    {
	    if (holding)
        {
            timeHeld += Time.deltaTime;
        }    
	}

    public void StartTutorial()
    {
        GameData.InControlsTutorial = true;

        foreach (var item in itemsToHide)
        {
            item.SetActive(false);
        }

        ContinueTutorial();
    }

    public void ContinueTutorial()
    {
        // Releases both turn buttons so a held turn does not carry into the next step.
        hud.LeftBtn_OnUp();
        hud.RightBtn_OnUp();

        if (tutorialIndex >= 0)
        {
            tutorialSequence[tutorialIndex].SetActive(false);
        }

        tutorialIndex++;

        // Past the last step nothing is shown; EndTutorial must be called separately.
        if (tutorialIndex < tutorialSequence.Length)
        {
            tutorialSequence[tutorialIndex].SetActive(true);
        }
    }

    public void EndTutorial()
    {
        foreach (var item in tutorialSequence)
        {
            item.SetActive(false);
        }

        foreach (var item in itemsToHide)
        {
            item.SetActive(true);
        }

        SaveData.CompletedControlTutorial = true;

        hud.EnterGameMode();

        GameData.InControlsTutorial = false;
    }

    public void TutorialTurnLeft()
    {
        hud.LeftBtn_OnDown();

        holding = true;
    }

    public void TutorialTurnRight()
    {
        hud.RightBtn_OnDown();

        holding = true;
    }

    public void CheckContinue()
    {
        holding = false;

        hud.LeftBtn_OnUp();
        hud.RightBtn_OnUp();

        if (timeHeld >= maxHoldToContinue)
        {
            timeHeld = 0;
            ContinueTutorial();
        }
    }
}
