// Stand-in for the video ad manager: a video plays when the host says so, raising its shown and
// dismissed events.
using System;

public class AVUnityAdsManager
{
    public static readonly AVUnityAdsManager Instance = new AVUnityAdsManager();

    public event Action OnVideoShown;
    public event Action OnVideoDismissed;

    // Host: a video is shown, then dismissed.
    public void PlayVideo()
    {
        if (OnVideoShown != null) OnVideoShown();
        if (OnVideoDismissed != null) OnVideoDismissed();
    }
}
