/*
 * Handles the tweezer in two stages. Dragging it onto tweezerCollider swaps its child sprite from
 * Resources, hides the target's parent image, slides the side tray in, shows the empty valve and
 * tags the tweezer Respawn. A Respawn tweezer still follows Drag, because canMove stays set.
 * Touching sideTray docks it on the tray, tags it Untagged and, 0.8 s later, retracts the tray and
 * enables tool 4.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class VALVE_Tweezer : MonoBehaviour {
	public Vector3 returnPosition;
	Image tray_img;
	/// <summary>
	/// The first child, shown in place of the tray image while dragging.
	/// </summary>
	GameObject moving_tool;
	GameObject bottom_tray;
	GameObject tweezer_Collider;

	/// <summary>
	/// Resources path of the sprite given to the child after the first hit.
	/// </summary>
	public string tweezerLoc;
	public GameObject sideTray;
	public GameObject emptyValve;

	SoundController _sc;
	VALVE_Tools _manager;

	// Use this for initialization
	void Start () {
		tray_img = gameObject.GetComponent<Image>();
		bottom_tray = gameObject.transform.parent.gameObject;

		_manager = FindObjectOfType<VALVE_Tools>();
		_sc = FindObjectOfType<SoundController>();

		moving_tool = this.gameObject.transform.GetChild(0).gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D collider) {
		// tweezerCollider starts the first stage and sideTray finishes it; both react only on the
		// object named bottomTweezer.
		if(collider.name == "tweezerCollider") {
			if(gameObject.name == "bottomTweezer") {
				// Respawn blocks BeginDrag and makes EndDrag send the tweezer to local (500, 400)
				// instead of back to the tray.
				gameObject.tag = "Respawn";
				collider.GetComponent<BoxCollider2D>().enabled = false;

				// tray_img is on this object, so this changes this object's first child, which is
				// the same object as moving_tool.
				tray_img.transform.GetChild (0).GetComponent<Image>().sprite = Resources.Load<Sprite>(tweezerLoc);
				collider.transform.parent.GetComponent<Image>().enabled = false;

				// Enabling the TweenPosition plays the side tray in; MoveOutTray later plays it in
				// reverse.
				sideTray.GetComponent<TweenPosition>().enabled = true;
				tweezer_Collider = collider.gameObject;

				emptyValve.GetComponent<Image>().enabled = true;
				_manager.DisbaleHint(0);
			}
		} else if(collider.name == "sideTray") {
			if(gameObject.name == "bottomTweezer") {
				// Untagged ends all input handling, and with its collider off the tweezer cannot
				// trigger again.
				gameObject.tag = "Untagged";
				_sc.PlayMetalSound();

				gameObject.GetComponent<BoxCollider2D>().enabled = false;

				// Once parented to the side tray, the tweezer moves with the tray's reverse tween,
				// and the local target below is relative to the tray.
				gameObject.transform.parent = collider.transform;
				sideTray.transform.GetChild (0).GetComponent<Image>().enabled = false;

				// The slide to local (-56, 92) and the rotation to 234 degrees on z both take 0.2
				// s and run together.
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-56, 92, 0), "time", .2f, "islocal", true, "easetype", iTween.EaseType.linear));
				iTween.RotateTo(gameObject, iTween.Hash("z", 234, "time", .2f, "islocal", true, "easetype", iTween.EaseType.linear));

				StartCoroutine(MoveOutTray());
				_sc.PlayMetalSound();
			}
		}
	}

	IEnumerator MoveOutTray () {
		// The 0.8 s wait lets the 0.2 s docking tweens finish before the tray retracts with the
		// tweezer.
		yield return new WaitForSeconds(.8f);

		sideTray.GetComponent<TweenPosition>().PlayReverse();
		_manager.EnableTool(4);
	}

	// Called on Pointer Begin Drag
	bool canMove;
	public void BeginDrag () {
		// Only a first-stage tweezer starts a drag. It swaps the tray image for the moving child,
		// shows hint 0 and removes any running iTween so it does not override the pointer.
		if(gameObject.tag != "Untagged" && gameObject.tag != "Respawn") {
			tray_img.enabled = false;
			moving_tool.SetActive(true);
			canMove = true;
			_manager.ShowHint(0);

			DestroyImmediate(GetComponent<iTween>());
		}	
	}

	// Called on Pointer Drag
	public void Drag () {
		// canMove stays true after the first drag, so a Respawn tweezer keeps following the
		// pointer.
		if(gameObject.tag != "Untagged" && canMove) {
			gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}

	// Called on Pointer End Drag
	public void EndDrag () {
		// Untagged ignores the release. In the first stage the tweezer returns to returnPosition,
		// images are restored at 0.26 s (after the 0.25 s move) and the hint is hidden. In the
		// Respawn stage it moves to local (500, 400).
		if(gameObject.tag != "Untagged") {
			if(gameObject.tag != "Respawn") {
				iTween.MoveTo(gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
				Invoke("ChangeImages", .26f);
				_manager.DisbaleHint(0);
			} else {
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(500, 400, 0), "time", 0.25, "islocal", true));
			}
		}
	}

	void ChangeImages () {
		tray_img.enabled = true;
		moving_tool.SetActive(false);
	}
}
