/*
 * A scrollable character picker. MyStart builds a grid of character previews grouped by rarity.
 * MyUpdate lets the player drag the grid and snaps to a tapped slot. The current slot is whichever
 * one lies nearest the origin once the holder's offset is added to its position. That slot drives
 * the name, rarity and quote texts, whether Play or Buy shows, and a background colour that fades
 * toward its rarity's colour. MyEnable recentres the grid on the saved or trial character each
 * time the screen opens. Drag state in touching, lastTouch and speed is shared by MyUpdate and
 * HandleTouch.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSelectScreen : Menu {

	/// <summary>
	/// Characters per band. A band is one step of 3 units in x (the row), and within a band the
	/// column steps down 3 units in y.
	/// </summary>
	private const int MAX_COLUMNS = 2;
	public GameObject characterHolder;
	public Camera viewCamera;
	public Camera charCamera;
	public tk2dUIItem playBtn, buyBtn, backBtn;
	public tk2dTextMesh buyTxt;
	/// <summary>
	/// World point of the previous frame's touch, used by HandleTouch to measure drag distance.
	/// </summary>
	Vector3 lastTouch;
	bool touching = false;
	/// <summary>
	/// Per-frame translation applied to the holder. It is set by dragging and decays after release.
	/// </summary>
	private Vector3 speed = Vector3.zero;
	/// <summary>
	/// Seconds the finger has held still during a drag.
	/// </summary>
	private float stopTime = 0f;

	public GameObject topLeftAnchor;
	public GameObject bottomRightAnchor;
	public GameController gameRoot;
	public tk2dTextMesh characterNameTxt, rarityTxt;
	private List<CharacterSelecter> characters = new List<CharacterSelecter>();
	private CharacterSelecter currentSlot;

	public Color commonColor, rareColor, exoticColor, epicColor, legendaryColor;
	/// <summary>
	/// Rarity whose colour the background targets; a change in it starts a new fade.
	/// </summary>
	private PlayerController.Rarity currentRarity;
	public Color targetColor, fromColor;
	public tk2dSprite background;
	/// <summary>
	/// Fade progress from 0 to 1. Once it reaches 1 the background is set exactly to targetColor.
	/// </summary>
	public float colorTime = 0f;
	public tk2dTextMesh ln1, ln2, ln3;
	public override void MyEnable()
	{
		base.MyEnable();
		GoogleAnalytics.Instance.LogPageView("Character Select Screen");
		for (int i = 0; i < characters.Count; i++) {
			characters[i].ResetShader();
		}
		string character = SaveData.CurrentCharacter;
		// While in trial, the trial character replaces the saved one as the slot to centre on.
		if (GameData.InTrial) {
			character = GameData.TrialCharacter;
		}
		for (int i = 0; i < characters.Count; i++) {
			if (characters[i].purchaseId == character) {
				// Shifting the holder by the negative of the slot's offset puts that slot at the
				// origin, so MyUpdate picks it as the closest.
				characterHolder.transform.localPosition = new Vector3(-characters[i].transform.localPosition.x, -characters[i].transform.localPosition.y, characterHolder.transform.localPosition.z);
				switch(characters[i].rarity) {
				case PlayerController.Rarity.COMMON:
					targetColor = commonColor;
					break;
				case PlayerController.Rarity.RARE:
					targetColor = rareColor;
					break;
				case PlayerController.Rarity.EXOTIC:
					targetColor = exoticColor;
					break;
				case PlayerController.Rarity.EPIC:
					targetColor = epicColor;
					break;
				case PlayerController.Rarity.LEGENDARY:
					targetColor = legendaryColor;
					break;
				}
				currentRarity = characters[i].rarity;
			}
		}
		// The colour is applied at once rather than faded. If no slot matches, targetColor keeps
		// whatever value it had.
		background.color = targetColor;
		MenuManager.Instance.sps.gameObject.SetActive(MenuManager.Instance.sps.StarterDealActive());
		// currentSlot stays null until the first MyUpdate; on first open the Play/Buy buttons are
		// set there instead, because null differs from the closest slot.
		if (currentSlot != null) {
			if (SaveData.CharacterUnlocked(currentSlot.purchaseId)) {
				playBtn.gameObject.SetActive(true);
				buyBtn.gameObject.SetActive(false);
			} else {
				playBtn.gameObject.SetActive(false);
				buyBtn.gameObject.SetActive(true);
				// Concatenating with an empty string turns the price into text.
				buyTxt.text = "" + AVInAppUnity.Instance.GetInAppWithReferenceName(currentSlot.purchaseId).Price;
			}
		} else {
		}

	}

	public override void MyStart()
	{
		backBtn.OnClick +=BackBtn_OnClick;
		playBtn.OnClick +=PlayBtn_OnClick;
		buyBtn.OnClick +=BuyBtn_OnClick;
		// row and column pass by ref through every AddCharacter call, so each call continues where
		// the last left off.
		int row = 0;
		int column = 0;
		PlayerController[] prefabs = gameRoot.GetCharacterPrefabs();
		for (int i = 0; i < prefabs.Length; i++) {
			if (prefabs[i].rarity == PlayerController.Rarity.COMMON) {
				AddCharacter(ref row, ref column, prefabs[i], i);
			}
		}
		// Closes a partly filled band, and the row++ below leaves an empty band as a gap. With
		// three commons: (0,0), (0,1), (1,0); then row becomes 2, then 3, so rares start at x = 9.
		if (column != 0) {
			column = 0;
			row++;
		}
		row++;
		for (int i = 0; i < prefabs.Length; i++) {
			if (prefabs[i].rarity == PlayerController.Rarity.RARE) {
				AddCharacter(ref row, ref column, prefabs[i], i);
			}
		}
		if (column != 0) {
			column = 0;
			row++;
		}
		row++;
		for (int i = 0; i < prefabs.Length; i++) {
			if (prefabs[i].rarity == PlayerController.Rarity.EXOTIC) {
				AddCharacter(ref row, ref column, prefabs[i], i);
			}
		}
		if (column != 0) {
			column = 0;
			row++;
		}
		row++;
		for (int i = 0; i < prefabs.Length; i++) {
			if (prefabs[i].rarity == PlayerController.Rarity.EPIC) {
				AddCharacter(ref row, ref column, prefabs[i], i);
			}
		}
		if (column != 0) {
			column = 0;
			row++;
		}
		row++;
		// Legendaries get one band each. AddCharacter bumps the column, so it is reset here and
		// the row advanced.
		for (int i = 0; i < prefabs.Length; i++) {
			if (prefabs[i].rarity == PlayerController.Rarity.LEGENDARY) {
				AddCharacter(ref row, ref column, prefabs[i], i);
				column = 0;
				row++;
			}
		}
		// Puts the lower-right scroll limit past the last band. The drag and overscroll checks
		// compare it with the camera.
		bottomRightAnchor.transform.localPosition = new Vector3((row + 1) * 3, -5, 0);
	}

	/// <summary>
	/// Null until MyUpdate has chosen a slot.
	/// </summary>
	public string CurrentMonster { get { return currentSlot == null ? null : currentSlot.purchaseId; } }

	public bool ShowLegendaryNotice()
	{
		// Includes inactive buttons. Returns true if any special button has not been previewed.
		foreach (LanrotiaSpecialCharacterButton b in GetComponentsInChildren<LanrotiaSpecialCharacterButton>(true)) {
			if (!b.Previewed()) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Scrolls to the character's slot as a tap does; the second argument, a regular button, is
	/// always null.
	/// </summary>
	public void SetMonster(PlayerController pc, CharacterSelecter button, LanrotiaSpecialCharacterButton special)
	{
		// Marks only the passed special button as selected, including inactive ones.
		foreach (LanrotiaSpecialCharacterButton b in GetComponentsInChildren<LanrotiaSpecialCharacterButton>(true)) {
			b.SetSelected(b == special);
		}
		for (int i = 0; i < characters.Count; i++) {
			// Starts the same eased scroll a tap does. If several slots share the id, the last
			// match wins.
			if (characters[i].purchaseId == pc.purchaseReferenceName) {
				scrolling = true;
				scrollTime = 0;
				startPos = characterHolder.transform.localPosition;
				targetPos = characters[i].transform.localPosition;
			}
		}
	}

	void BackBtn_OnClick ()
	{
		MenuManager.Instance.ReturnToTitle();
	}

	void BuyBtn_OnClick ()
	{
		AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.Instance.GetInAppWithReferenceName(currentSlot.purchaseId));

	}

	private void AddCharacter (ref int row, ref int column, PlayerController pc, int id) {
			GameObject charHolder = new GameObject();
			charHolder.transform.parent = (characterHolder.transform);
			// Each slot is tilted 10 degrees about x.
			charHolder.transform.localRotation = Quaternion.Euler(-10f, 0f, 0f);
			CharacterSelecter cs = charHolder.AddComponent<CharacterSelecter>();
		cs.id = id;
		cs.purchaseId = pc.purchaseReferenceName;
		cs.rotationOffset = pc.characterSelectRotation;
		if (pc.rarity == PlayerController.Rarity.LEGENDARY) {
			// Legendaries sit at y = -1.5, midway between the two columns at 0 and -3.
			charHolder.transform.localPosition = new Vector3(row * 3, -1.5f, 0f);
		} else {
			charHolder.transform.localPosition = new Vector3(row * 3, column * -3f, 0f);
		}
		cs.characterName = pc.characterName;
		cs.characterSelectLines = pc.characterSelectLines;
		cs.rarity = pc.rarity;
		cs.rarityStr = pc.GetRarity();

		// A fresh clone per slot. Its material is kept on the selector.
		PlayerController newObj = GameObject.Instantiate(pc);
		cs.characterMaterial = newObj.material;
		GameObject character = newObj.gameObject;

		
		character.transform.parent = charHolder.transform;
		characters.Add(cs);
		
		character.transform.localPosition = Vector3.zero;
		character.transform.Translate(0,-1,0);
		character.transform.localRotation = Quaternion.Euler(0,180,0);
		character.transform.localScale = new Vector3(0.15f,0.15f,0.15f);
		// Layer 19 is set on the clone and every descendant, since each object has its own layer.
		SetLayerRecursively(character.gameObject, 19);
		
		charHolder.name = character.name;

		CharacterJoint[] joints = character.GetComponentsInChildren<CharacterJoint>();
		
		column++;
		// After two characters the column wraps to 0 and the next band begins.
		if (column >= MAX_COLUMNS) { column = 0; row++; }
		cs.SetUp();
	}

	private void SetLayerRecursively(GameObject obj, int newLayer)
	{
		obj.layer = newLayer;	
		// Iterating a Transform yields only direct children; the recursion reaches deeper levels.
		foreach(Transform child in obj.transform)  {
			SetLayerRecursively(child.gameObject, newLayer);
		}
	}

	void PlayBtn_OnClick ()
	{
		SaveData.CurrentCharacter = currentSlot.purchaseId;
		MenuManager.Instance.ReturnToTitle();
	}

	private Vector3 downPos, lastMouse;
	private Vector3 targetPos, startPos;
	private bool scrolling = false;
	private float scrollTime = 0;
	// Update is called once per frame
	public override void MyUpdate () {
		if (scrolling) {
			// The factor 5 makes a scroll take 0.2 s. At 60 fps each frame adds about 0.083, so
			// the scroll ends after about 12 frames.
			scrollTime += Time.deltaTime * 5f;
			if (scrollTime >= 1f) {
				scrollTime = 1f;
				scrolling = false;
			}
			// The target is the negated slot position, which matches the centring in MyEnable; the
			// holder's z is left unchanged.
			Vector3 newPos = Vector3.Lerp(startPos, new Vector3(-targetPos.x, -targetPos.y, characterHolder.transform.localPosition.z), scrollTime);
			characterHolder.transform.localPosition = newPos;
		}
		bool tapping = false;
		// Stops at the first touch that hits a character or the back area.
		for (int i = 0; i < Input.touches.Length && !tapping; i++) {
			Touch t = Input.touches[i];
			Ray ray = charCamera.ScreenPointToRay(t.position);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit, 1000)) {
				if (hit.collider.tag == "MenuCharacter") {
					// downPos is recorded only on the first frame of contact, so it keeps the
					// press origin for the tap test.
					if (!this.touching) {
						downPos = t.position;
					}
					tapping = true;
					HandleTouch(hit, t.position);
					scrolling =false;
				} else if (hit.collider.tag == "CharacterSelectBack") {
					tapping = true;
					HandleTouch(hit, t.position);
					scrolling =false;
				}
				// Tracks the latest touch that hit any collider, used after release.
				lastMouse = t.position;
			}
		}
			// On release, movement under 10 pixels counts as a tap. Tapping another character
			// scrolls to it; tapping the current one fires Play or Buy through TappedOnCurrent,
			// which runs only after the tag check passes.
			if (touching && !tapping) {
				if ((downPos - lastMouse).magnitude < 10) {
					Ray ray = charCamera.ScreenPointToRay(lastMouse);
					RaycastHit hit = new RaycastHit();
					if (Physics.Raycast(ray, out hit, 1000) && hit.collider.tag == "MenuCharacter" 
				    && !TappedOnCurrent(hit.collider.gameObject)) {
						scrolling = true;
						scrollTime = 0;
						startPos = characterHolder.transform.localPosition;
						targetPos = hit.collider.transform.localPosition;
					}
				}
				this.touching = false;
			}
			touching = tapping;
			// When not dragging and the camera is past an anchor, a 0.3 push toward the range is
			// set. Speed then keeps 80% each frame: 0.3, 0.24, 0.192, and so on.
			if (!this.touching) {
				//friction hack
				if (topLeftAnchor.transform.position.x > charCamera.transform.position.x) {
					speed.x = -0.3f;
				} else if (bottomRightAnchor.transform.position.x < charCamera.transform.position.x) {
					speed.x = 0.3f;
				}
				if (topLeftAnchor.transform.position.y < charCamera.transform.position.y) {
					speed.y = 0.3f;
				} else if (bottomRightAnchor.transform.position.y > charCamera.transform.position.y) {
					speed.y = -0.3f;
				}
				speed = Vector3.Lerp(speed, Vector3.zero, 0.2f);
				characterHolder.transform.Translate(speed);
			}
		// Linear search for the slot nearest the origin in the holder's parent space, with z
		// ignored.
		CharacterSelecter closest = characters[0];
		Vector3 closestPos = closest.transform.localPosition + closest.transform.parent.localPosition;
		closestPos.z = 0;
		float closestDist = closestPos.magnitude;
		for (int i = 1; i < characters.Count; i++) {
			Vector3 pos = characters[i].transform.localPosition + characters[i].transform.parent.localPosition;
			pos.z = 0;
			float posMag = pos.magnitude;
			if (posMag < closestDist) {
				closest = characters[i];
				closestDist = posMag;
			}
		}
		for (int i = 0; i < characters.Count; i++) {
			characters[i].UpdateRotation(charCamera.gameObject);
			characters[i].SetSelected(characters[i] == closest);
		}
		// Texts and buttons refresh only when the closest slot changes. Up to three quote lines
		// are shown, and unused lines are cleared.
		if (currentSlot != closest) {
			ln1.text = string.Empty;
			ln2.text = string.Empty;
			ln3.text = string.Empty;
			if (closest.characterSelectLines.Length > 0) {
				ln1.text = closest.characterSelectLines[0];
			}
			if (closest.characterSelectLines.Length > 1) {
				ln2.text = closest.characterSelectLines[1];
			}
			if (closest.characterSelectLines.Length > 2) {
				ln3.text = closest.characterSelectLines[2];
			}
			if (SaveData.CharacterUnlocked(closest.purchaseId)) {
				playBtn.gameObject.SetActive(true);
				buyBtn.gameObject.SetActive(false);
			} else {
				playBtn.gameObject.SetActive(false);
				buyBtn.gameObject.SetActive(true);
				buyTxt.text = "" + AVInAppUnity.Instance.GetInAppWithReferenceName(closest.purchaseId).Price;
			}
		}
		currentSlot = closest;
		characterNameTxt.text = closest.characterName;
		rarityTxt.text = closest.rarityStr;
		// On a rarity change the fade restarts from the current colour. Progress advances only on
		// later frames in which the rarity stays the same.
		if (closest.rarity != currentRarity) {
			fromColor = background.color;
			colorTime = 0f;
			switch(closest.rarity) {
			case PlayerController.Rarity.COMMON:
				targetColor = commonColor;
				break;
			case PlayerController.Rarity.RARE:
				targetColor = rareColor;
				break;
			case PlayerController.Rarity.EXOTIC:
				targetColor = exoticColor;
				break;
			case PlayerController.Rarity.EPIC:
				targetColor = epicColor;
				break;
			case PlayerController.Rarity.LEGENDARY:
				targetColor = legendaryColor;
				break;
			}
			currentRarity = closest.rarity;
		} else {
			if (colorTime < 1f) {
				// The factor 3 makes the fade take about a third of a second.
				colorTime += Time.deltaTime * 3f;
				if (colorTime >= 1f) {
					background.color = targetColor;
				} else {
					background.color = Color.Lerp (fromColor, targetColor, colorTime);
				}
			}
		}
	}

	/// <summary>
	/// Returns true, after firing whichever of Play or Buy is visible, when the tapped object's
	/// selector is the current slot. Otherwise it returns false so the caller scrolls instead.
	/// </summary>
	private bool TappedOnCurrent(GameObject clickedOn) {
		CharacterSelecter cs = clickedOn.GetComponent<CharacterSelecter>();
		Debug.Log("cs = " + cs);
		if (cs == currentSlot) {
						Debug.Log("bkjbnjjk");
			if (playBtn.gameObject.activeSelf) {
				PlayBtn_OnClick();
			} else if (buyBtn.gameObject.activeSelf) {
				BuyBtn_OnClick();
			}
			return true;
		}
		return false;
	}

	void HandleTouch(RaycastHit hit, Vector2 position)
	{
		scrolling = false;
		// Converts the touch to world space. On the first contact frame speed is zeroed instead of
		// moving the holder.
		Vector3 currentTouch = viewCamera.ScreenToWorldPoint(position);
		
		// if we already stared touching
		if( touching )
		{
			//find direction
			Vector3 direction = currentTouch - lastTouch;
			// The drag delta in world units becomes the holder's translation. Each axis on which
			// the camera is past an anchor moves at half rate.
			if(direction.magnitude > 0)
			{
				speed = new Vector3(direction.x, direction.y, 0);
				stopTime = 0;
				if (topLeftAnchor.transform.position.x > charCamera.transform.position.x) {
					speed.x /= 2f;
				} else if (bottomRightAnchor.transform.position.x < charCamera.transform.position.x) {
					speed.x /= 2f;
				}
				if (topLeftAnchor.transform.position.y < charCamera.transform.position.y) {
					speed.y /= 2f;
				} else if (bottomRightAnchor.transform.position.y > charCamera.transform.position.y) {
					speed.y /= 2f;
				}
				
				characterHolder.transform.Translate(speed);
			}
			else
			{
				// stop if touching around
				stopTime += Time.deltaTime;
				// Holding still for over 0.05 s zeroes speed, so lifting the finger doesn't fling
				// the grid.
				if( stopTime > 0.05f )
					speed = Vector3.zero;
			}
		}
		else
			// no speed if finger not touching the scrolled area
			speed = Vector3.zero;
		// enable scrolling
		touching = true;
		lastTouch = currentTouch;
	}

}
