// Stands in for Unity's UnityEngine.Light and UnityEngine.LightShadows: only the shadow setting is
// kept.
namespace UnityEngine
{
    public enum LightShadows
    {
        None = 0,
        Hard = 1,
        Soft = 2
    }

    public class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.None;
    }
}
