// Stand-in for a 2D Toolkit animation clip: a name only, no frames.
public class tk2dSpriteAnimationClip
{
    public string name;
}
