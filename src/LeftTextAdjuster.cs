/*
 * Each frame sets local x to minus half the text's width, minus half this object's own width (read
 * at Start), minus 0.1.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LeftTextAdjuster : MonoBehaviour {

	public tk2dTextMesh text;
	private MeshRenderer meshRenderer;
	private float width;
	void Start () {
		meshRenderer = text.GetComponent<MeshRenderer>();
		width = GetComponent<MeshRenderer>().bounds.size.x;

	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector3(-meshRenderer.bounds.size.x/2f - width/2f - 0.1f, transform.localPosition.y, transform.localPosition.z);
	}

}
