// Host-side (not Unity's API): one state of a stand-in Animator, made by Animator.AddClip from
// what the animation asset would hold: a length in seconds and timed events.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public class AnimatorClip
    {
        public string state;
        public float length;
        public List<AnimationEvent> events = new List<AnimationEvent>();

        /// <summary>At time seconds into the clip, calls function on the Animator's object.</summary>
        public AnimatorClip AddEvent(float time, string function, int intParameter = 0)
        {
            int i = events.FindLastIndex(e => e.time <= time) + 1;
            events.Insert(i, new AnimationEvent { time = time, functionName = function, intParameter = intParameter });
            return this;
        }
    }
}
