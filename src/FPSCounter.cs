/*
 * Shows the frame rate on a tk2d text mesh, placed at the screen's bottom-left at 100 pixels per
 * unit, by counting frames over each wait of frequency seconds.
 */
using UnityEngine;
using System.Collections; 
 
public class FPSCounter : MonoBehaviour 
{ 

	private tk2dTextMesh fpsLabel;
	public float frequency = 0.5F;
	public int FramesPerSec { get; protected set; }

	void Start() 
	{ 
		fpsLabel = GetComponent<tk2dTextMesh>();
		fpsLabel.transform.position = new Vector3(-Screen.width * .5f / 100f, -Screen.height * .5f / 100f, fpsLabel.transform.position.z);
		StartCoroutine(FPS()); 
	} 
 
 
	private IEnumerator FPS() 
	{ 
		for(;;) 
		{ 
			// Capture frame-per-second
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(frequency);
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;
			
			// Display it
			FramesPerSec = Mathf.RoundToInt (frameCount / timeSpan);
			fpsLabel.text = ("FPS: " + FramesPerSec.ToString());
		} 
	} 
} 
