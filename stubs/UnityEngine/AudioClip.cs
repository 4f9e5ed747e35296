// Stands in for Unity's UnityEngine.AudioClip: a sound asset, here only a name and a length in
// seconds (set by the host).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }
}
