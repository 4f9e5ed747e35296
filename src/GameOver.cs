using UnityEngine;

/// <summary>
/// Shown at the end of a run. Each run ends one run of a character trial.
/// </summary>
public class GameOver : Menu
{
    public override void MyEnable()
    {
        base.MyEnable();

        // A trial lasts three runs (TryCharacterPanel sets TrialCount to 3).
        if (GameData.InTrial)
        {
            GameData.TrialCount--;
            if (GameData.TrialCount <= 0)
            {
                GameData.InTrial = false;
            }
        }
    }

    public void PlayBtn_OnClick()
    {
        MenuManager.Instance.RestartGame();
    }
}
