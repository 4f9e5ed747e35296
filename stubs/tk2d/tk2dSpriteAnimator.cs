// Stand-in for the 2D Toolkit sprite animator: remembers which clip of its library plays, animates nothing.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimation Library;

    public tk2dSpriteAnimationClip CurrentClip { get; private set; }

    public tk2dSpriteAnimationClip GetClipById(int id)
    {
        return Library.GetClipById(id);
    }

    public void Play(tk2dSpriteAnimationClip clip)
    {
        CurrentClip = clip;
    }
}
