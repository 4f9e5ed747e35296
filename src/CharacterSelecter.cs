/*
 * Drives one character model on the character-select screen. SetInfo copies purchase and display
 * data from a PlayerController. SetUp, run on each enable and by ResetShader, adds a click
 * collider once, tags the object, and shades and animates it by whether SaveData reports it
 * unlocked. UpdateRotation turns it to face a camera, and the two selection methods grow and move
 * the model in or out of focus, tracked by currentlySelected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterSelecter : MonoBehaviour
{
	public int id;
	public string purchaseId;

	public Material characterMaterial;

	public string characterName;

	public Vector3 rotationOffset;

	public bool timeLimited = false;
	public Vector2 startDate;
	public int durationDays;
	public bool webGLDistro;
	public bool webGLOurs;

	/// <summary>
	/// Keeps the selection methods from reapplying the focus change while already selected.
	/// </summary>
	private bool currentlySelected = false;

	public string rarityStr;
	public PlayerController.Rarity rarity;

	private BoxCollider box;

	public string[] characterSelectLines;

	void OnEnable()
	{
		SetUp();
	}

	public void SetInfo(PlayerController pc)
	{
		this.purchaseId = pc.unlockReferenceName;
		this.timeLimited = pc.timeLimited;
		this.durationDays = pc.durationDays;
		this.startDate = pc.startDate;
		this.rotationOffset = pc.characterSelectRotation;
		this.webGLDistro = pc.inWebGLDISTRIBUTABLE;
		this.webGLOurs = pc.inWebGLOURS;

		// 0.6 is the unselected scale both selection methods return to.
		transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
	}

	public void ResetShader()
	{
		SetUp();
	}

	public void SetUp()
	{
		// The collider is added only once, sized 3 by 4 by 3 with its centre raised 0.2.
		if (box == null)
		{
			box = this.gameObject.AddComponent<BoxCollider>();
			box.size = new Vector3(3, 4, 3);
			box.center = new Vector3(0, 0.2f, 0);
		}
		this.gameObject.tag = "MenuCharacter";
		// Without a material, nothing is shaded, animated or rotated.
		if (characterMaterial != null)
		{
			if (SaveData.CharacterUnlocked(this.purchaseId))
			{
				characterMaterial.shader = Shader.Find("TorriRo/Mobile/DiffuseTint");
				characterMaterial.color = Color.white;
				// StartCoroutine fails on an inactive object, so the animation starts only when
				// active in the hierarchy.
				if (this.gameObject.activeInHierarchy) StartCoroutine(PlayAnim("Walking"));
			}
			else
			{
				// Locked id 12 gets the darker black-and-white shader; other locked ids get the
				// regular one.
				if (this.id != 12)
				{
					characterMaterial.shader = Shader.Find("TorriRo/Mobile/DiffuseBlackWhite");
				}
				else
				{
					characterMaterial.shader = Shader.Find("TorriRo/Mobile/DiffuseBlackWhiteDarker");
				}
			
				if (this.gameObject.activeInHierarchy) StartCoroutine(PlayAnim("Shop"));
			}

			// Rotate is relative, so each SetUp call adds another -2, 10 turn.
			transform.Rotate(-2, 10, 0);
		}
	}

	IEnumerator PlayAnim(string animation)
	{
		yield return new WaitForEndOfFrame();
		// Plays the named state on every Animator in this object and its children.
		Animator[] anims = this.GetComponentsInChildren<Animator>();
		for (int i = 0; i < anims.Length; i++)
		{
			anims[i].Play(animation);
		}
	}

	public void UpdateRotation(GameObject camera)
	{
		this.transform.LookAt(camera.transform.position);
		// LookAt aims the forward axis at the camera; the extra 180 on Y turns the model round,
		// plus its per-character offset.
		this.transform.Rotate(this.rotationOffset.x, 180 + this.rotationOffset.y, this.rotationOffset.z);
	}

	public void SetSelected(bool selected)
	{
		// Entering focus disables the collider and sets scale 0.8 and z -0.5; deselecting always
		// restores the collider, scale 0.6 and z 1.
		if (selected && !currentlySelected)
		{
			box.enabled = false;
			currentlySelected = true;
			transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -0.5f);
		}
		else if (!selected)
		{
			box.enabled = true;
			currentlySelected = false;
			transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 1f);
		}
	}
	public void SetNewSelected(bool selected)
	{
		if (selected && !currentlySelected)
		{
			// Grows to full scale and lifts y by 0.25 without touching the collider; deselecting
			// only undoes this when selected, so y goes 0 to 0.25 and back to 0 once.
			currentlySelected = true;
			transform.localScale = new Vector3(1, 1, 1);
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 0.25f, 1f);
		}
		else if (!selected & currentlySelected)
		{
			currentlySelected = false;
			box.enabled = true;
			transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 0.25f, 1f);
		}
	}
}
