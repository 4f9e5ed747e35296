// Stand-in for the 2D Toolkit UI item: a pressable object; the host presses it through the Simulate calls.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event Action OnDown;
    public event Action OnUp;
    public event Action OnClick;

    public void SimulateDown()
    {
        if (OnDown != null) OnDown();
    }

    public void SimulateUp()
    {
        if (OnUp != null) OnUp();
    }

    // A full tap: down, up, then click.
    public void SimulateClick()
    {
        SimulateDown();
        SimulateUp();
        if (OnClick != null) OnClick();
    }
}
