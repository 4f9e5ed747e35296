using UnityEngine;

/// <summary>
/// In-game overlay: the two turn buttons and the pause button. On the start screen the turn
/// buttons stay live, so pressing either side starts a run (StartScreen.MyUpdate).
/// </summary>
public class HUD : Menu
{
    public GameController gameController;
    public GameObject pauseBtn;

    bool leftDown = false;
    bool rightDown = false;

    public void EnterStartMode()
    {
        // A press held through the end of a run must not start the next one straight away.
        leftDown = false;
        rightDown = false;
        pauseBtn.SetActive(false);
    }

    public void EnterGameMode()
    {
        pauseBtn.SetActive(true);

        // EndTutorial calls back here once the tutorial is completed.
        if (!SaveData.CompletedControlTutorial)
        {
            ControlTutorial.manager.StartTutorial();
        }
    }

    public void LeftBtn_OnDown()
    {
        leftDown = true;
    }

    public void LeftBtn_OnUp()
    {
        leftDown = false;
    }

    public void RightBtn_OnDown()
    {
        rightDown = true;
    }

    public void RightBtn_OnUp()
    {
        rightDown = false;
    }

    public bool IsLeftDown()
    {
        return leftDown;
    }

    public bool IsRightDown()
    {
        return rightDown;
    }

    public void PauseBtn_OnClick()
    {
        GameData.IsPaused = true;
        MenuManager.Instance.StopAnimations();
        MenuManager.Instance.ShowPause();
    }

    public override void MyUpdate()
    {
        gameController.MyUpdate(true);
    }
}
