/*
 * Each frame sets local x to the text's full width plus half this object's own width (read once at
 * Start), plus 0.1.
 */
using UnityEngine;

public class TextAdjuster : MonoBehaviour {

	public tk2dTextMesh text;
	private MeshRenderer meshRenderer;
	private float width;
	void Start () {
		meshRenderer = text.GetComponent<MeshRenderer>();
		width = GetComponent<MeshRenderer>().bounds.size.x;
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector3(meshRenderer.bounds.size.x + width/2f + 0.1f, transform.localPosition.y, transform.localPosition.z);
	}
}
