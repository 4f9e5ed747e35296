// Stands in for Unity's UnityEngine.AudioSource: keeps its settings and the clip last played; no
// sound is made.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        // Host: the clip last played, for tests (a test may clear it).
        public AudioClip lastPlayed;

        public void Play()
        {
            lastPlayed = clip;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            lastPlayed = clip;
        }
    }
}
