/*
 * Makes a tk2d UI item a pressable sprite button. Pressing swaps to the sprite at PressedID and
 * nudges the children; releasing restores the earlier sprite by name and moves the children back;
 * clicking plays a UI sound. The public OnClick event fires only after AddExtraOnClickEvent has
 * been called, and DisablePress silences the handlers.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dSprite), typeof(tk2dUIItem), typeof(BoxCollider))]
[ExecuteInEditMode]
public class AVtk2dSpriteButton : MonoBehaviour
{
	private tk2dUIItem m_UIItem;

	public int PressedID;
	private string normName;

	private tk2dSprite m_Sprite;
	private bool canPress = true;
	
	public event AVtk2dSpriteButtonOnClickDelegate OnClick;
	private void OnClickEventHandled() {
		if (OnClick != null) {
			OnClick(this, null);
		}
	}
	void Start() {
		UIItem.OnClick += OnClicked;
		UIItem.OnDown += OnDown;
		UIItem.OnUp += OnUp;

	}
	
	public void OnClicked()
	{
		if (!canPress) return;
		
		AudioManager.Instance.PlaySound(AudioManager.Instance.uiClick, true, 1f);

	}

	public void AddExtraOnClickEvent()
	{
		m_UIItem.OnClick +=m_UIItem_OnClick;
	}

	void m_UIItem_OnClick ()
	{
		OnClickEventHandled();
	}

	public void OnDown()
	{
		if (!canPress) return;
		// Remembers the sprite shown before the press so that OnUp can restore it by name rather
		// than by a fixed id.
		normName = m_Sprite.CurrentSprite.name;
		Sprite.SetSprite(PressedID);
		for(int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).Translate(new Vector3(35f / 1000f, -20f / 1000f, 0));
		}
	}

	public void OnUp()
	{
		if (!canPress) return;
		// Relies on OnDown having set normName first.
		Sprite.SetSprite(normName);
		for(int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).Translate(new Vector3(-35f / 1000f, 20f / 1000f, 0));
		}
	}

	void Awake() {
		m_Sprite = GetComponent<tk2dSprite>();
		m_UIItem = GetComponent<tk2dUIItem>();
		
	}

	
	public tk2dSprite Sprite {
		get {
			if (m_Sprite == null) {
				m_Sprite = GetComponent<tk2dSprite>();
			}
			return m_Sprite;
		}
	}
	
	public tk2dUIItem UIItem {
		get {
			if (m_UIItem == null) {
				m_UIItem = GetComponent<tk2dUIItem>();			
			}
			return m_UIItem;			
		}
	}

	internal void EnablePress()
	{
		canPress = true;
	}

	internal void DisablePress()
	{
		canPress = false;
	}
}
