using UnityEngine;

/// <summary>
/// Unity adds a tk2dSprite alongside this component when it is attached.
/// </summary>
[RequireComponent(typeof(tk2dSprite))]
public class SetImageOnIOS : MonoBehaviour {
	public string newSpriteName;
	// Use this for initialization
	void Start () {
	
	}
	

}
