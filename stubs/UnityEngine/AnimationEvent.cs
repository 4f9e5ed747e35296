// Stands in for Unity's UnityEngine.AnimationEvent: a named call at a time in a clip, with the
// argument the receiving method may take.
using System;

namespace UnityEngine
{
    [Serializable]
    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
    }
}
