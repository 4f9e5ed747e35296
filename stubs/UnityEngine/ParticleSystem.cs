// Stands in for Unity's UnityEngine.ParticleSystem and ParticleSystemStopAction. No particles are
// made: a system plays (from every enable, as with Play On Awake) for main.duration seconds
// (1 by default, not looping), then stops; it is alive while playing. With the Destroy stop
// action its object is destroyed when it stops.
namespace UnityEngine
{
    public enum ParticleSystemStopAction
    {
        None = 0,
        Destroy = 2
    }

    public class ParticleSystem : Component
    {
        float duration = 1f;
        ParticleSystemStopAction stopAction;
        bool playing;
        float time;

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float duration
            {
                get { return system.duration; }
                set { system.duration = value; }
            }

            public ParticleSystemStopAction stopAction
            {
                get { return system.stopAction; }
                set { system.stopAction = value; }
            }
        }

        public MainModule main { get { return new MainModule(this); } }

        public bool IsAlive()
        {
            return playing;
        }

        public void Play()
        {
            playing = true;
            time = 0f;
        }

        public void Stop()
        {
            if (!playing)
                return;
            playing = false;
            if (stopAction == ParticleSystemStopAction.Destroy)
                Object.Destroy(gameObject);
        }

        /// <summary>Removes the particles shown; there are none to remove here.</summary>
        public void Clear()
        {
        }

        internal override void EngineEnable()
        {
            Play();
        }

        internal override void EngineTick()
        {
            if (!playing)
                return;
            time += Time.deltaTime;
            if (time >= duration)
                Stop();
        }
    }
}
