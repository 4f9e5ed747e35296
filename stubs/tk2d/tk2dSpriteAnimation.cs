// Stand-in for a 2D Toolkit animation library: the clips an animator plays, by id.
public class tk2dSpriteAnimation
{
    public tk2dSpriteAnimationClip[] clips;

    public tk2dSpriteAnimation(params string[] clipNames)
    {
        clips = new tk2dSpriteAnimationClip[clipNames.Length];
        for (int i = 0; i < clipNames.Length; i++)
        {
            clips[i] = new tk2dSpriteAnimationClip { name = clipNames[i] };
        }
    }

    // null when the id is out of range.
    public tk2dSpriteAnimationClip GetClipById(int id)
    {
        if (id < 0 || id >= clips.Length) return null;
        return clips[id];
    }
}
