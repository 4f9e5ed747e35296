// Stands in for Unity's UnityEngine.AudioListener: the ears of the scene; volume is the global
// volume for every sound.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
