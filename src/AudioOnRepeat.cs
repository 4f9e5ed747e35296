using UnityEngine;

public class AudioOnRepeat : MonoBehaviour {

    public AudioClip clip;
    public float interval;
    float time;

    // Use this for initialization
    void OnEnable () {
        time = 0;
        // Plays once at once on enable, then each time interval passes.
        AudioManager.Instance.PlaySound(this.clip);
    }
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;

        if (time > interval)
        {
            // Subtracting keeps the leftover time, so timing does not drift. With interval 2, a
            // frame at 2.03 s leaves 0.03 s. It plays at most once per frame.
            time -= interval;
            AudioManager.Instance.PlaySound(this.clip);
        }
    }
}
