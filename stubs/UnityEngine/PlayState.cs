// Stands in for Unity's UnityEngine.Playables.PlayState. Nothing uses it; a type is needed so the
// namespace exists for a `using UnityEngine.Playables`.
namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused = 0,
        Playing = 1
    }
}
