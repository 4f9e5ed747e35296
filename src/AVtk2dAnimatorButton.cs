/*
 * Turns a tk2d UI item into a pressable animated button. On press it plays the pressed clip and
 * nudges every child down and right; on release it plays the default clip and moves the children
 * back; on click it plays a UI sound. Start subscribes these handlers to the UI item. The public
 * OnClick event is raised only after AddExtraOnClickEvent has been called, which needs the UI item
 * that Awake caches. DisablePress mutes all three handlers until EnablePress is called.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(tk2dSpriteAnimator), typeof(tk2dUIItem), typeof(BoxCollider))]
public class AVtk2dAnimatorButton : MonoBehaviour
{
	public tk2dSpriteAnimator m_Sprite;
	private tk2dUIItem m_UIItem;

	[SerializeField] private tk2dSpriteAnimation library;
	[SerializeField] private int defaultClipId;
	[SerializeField] private int defaultPressClipId;
	private bool canPress = true;

	public event AVtk2dAnimatorButtonOnClickDelegate OnClick;
	private void OnClickEventHandled() {
		if (OnClick != null) {
			// Passes null as the event data, so listeners get only the sender.
			OnClick(this, null);
		}
	}

	public tk2dSpriteAnimation Library {
		get { return library; }
		set { library = value; }
	}
	
	public int DefaultClipId {
		get { return defaultClipId; }
		set { defaultClipId = value; }
	}
	
	public int DefaultPressClipId {
		get { return defaultPressClipId; }
		set { defaultPressClipId = value; }
	}

	void Start() {
		UIItem.OnClick += OnClicked;
		UIItem.OnDown += OnDown;
		UIItem.OnUp += OnUp;


	}

	/// <summary>
	/// This plays the click sound on every click while presses are enabled, whether or not OnClick
	/// is hooked up.
	/// </summary>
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
		m_Sprite.Play(m_Sprite.GetClipById(defaultPressClipId));
		for(int i = 0; i < transform.childCount; i++) {
			// Moves each child by (0.035, -0.02) along its own axes. OnUp applies the exact
			// opposite, so a down/up pair leaves the children where they started.
			transform.GetChild(i).Translate(new Vector3(35f / 1000f, -20f / 1000f, 0));
		}
	}
	
	public void OnUp()
	{
		if (!canPress) return;
		m_Sprite.Play(m_Sprite.GetClipById(defaultClipId));
		for(int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).Translate(new Vector3(-35f / 1000f, 20f / 1000f, 0));
		}
	}

	void Awake() {
		m_Sprite = GetComponent<tk2dSpriteAnimator>();
		m_UIItem = GetComponent<tk2dUIItem>();

	}

	public tk2dSpriteAnimator Sprite {
		get {
			if (m_Sprite == null) {
				m_Sprite = GetComponent<tk2dSpriteAnimator>();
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
