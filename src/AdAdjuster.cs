using UnityEngine;

public class AdAdjuster : MonoBehaviour {

	public GameObject holder;
	public Camera cam;

	// Update is called once per frame
	void Update () {
		// The viewport y of the ad height is its fraction of screen height, scaled by 10. A 100 px
		// ad on a 1000 px screen gives a y of 1. It is recomputed every frame, so the holder
		// follows changes in ad height.
		holder.transform.localPosition = new Vector3(0, cam.ScreenToViewportPoint(new Vector3(0, AVAdMobManager.Instance.GetAdvertHeight(), 0)).y*10f, 0);
	}
}
