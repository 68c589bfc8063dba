/*
 * Drives the stitching step. The player drags the needle onto five stitch targets; each hit parks
 * the needle on that target, plays a short sewing rotation, reveals the stitch, then lets the
 * needle be dragged again. Tags gate input: Untagged blocks the drag handlers while a stitch
 * animates, and Move re-enables them. After the fifth stitch, NeedleMoveBack sends the needle to
 * returnPosition, plays particles and hands control to VALVE_Tools by enabling tool 6.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class VALVE_Stitch : MonoBehaviour {
	public Vector3 returnPosition;
	Image tray_img;
	GameObject bottom_tray;
	GameObject valve_Collider;

	public GameObject[] stitchHints;
	/// <summary>
	/// Counts completed stitches. Each stitch collider is disabled on hit, so a stitch counts only
	/// once.
	/// </summary>
	int sewCount = 0;

	VALVE_Tools _manager;
	SoundController _sc;

	// Use this for initialization
	void Start () {
		tray_img = gameObject.GetComponent<Image>();
		// The needle's starting parent; SewAnimation and NeedleMoveBack reparent the needle back
		// to it after it has been parked on a stitch.
		bottom_tray = gameObject.transform.parent.gameObject;

		_manager = FindObjectOfType<VALVE_Tools>();
		_sc = FindObjectOfType<SoundController>();
	}

	void OnTriggerEnter2D(Collider2D collider) {
		// Only the five stitch targets react, and only when this component sits on the object
		// named needle.
		if(collider.name == "stitch1" 
			|| collider.name == "stitch2" 
			|| collider.name == "stitch3"
			|| collider.name == "stitch4"
			|| collider.name == "stitch5") {
			if(gameObject.name == "needle") {
				// Turning off both colliders stops repeat triggers during the animation. The
				// needle's collider returns in SewAnimation if stitches remain.
				collider.GetComponent<BoxCollider2D>().enabled = false;
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
				// Untagged makes BeginDrag, Drag and EndDrag ignore input until SewAnimation
				// restores Move. That is also why the release that follows a hit does not send the
				// needle back to the tray.
				gameObject.tag = "Untagged";
				gameObject.transform.parent.tag = "Untagged";
				// Parenting to the stitch makes the local target below relative to that stitch.
				gameObject.transform.SetParent(collider.transform);

				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(75, 120, 0), "time", .2f, "islocal", true, "easetype", iTween.EaseType.linear));

				// Hides the stitch's first child image; the stitch's own image is shown after the
				// sewing rotation.
				collider.transform.GetChild (0).GetComponent<Image>().enabled = false;
				StartCoroutine (SewAnimation(collider.gameObject));
				_sc.PlayStitchesSound();
			}
		}		
	}

	/// <summary>
	/// From the hit there is a 0.2 s move, a 0.3 s rotation and a 0.2 s pause, so about 0.7 s
	/// passes before the needle can be dragged again.
	/// </summary>
	IEnumerator SewAnimation(GameObject coll) {
		yield return new WaitForSeconds(.2f);

		sewCount ++;
		gameObject.GetComponent<TweenRotation>().enabled = true;

		yield return new WaitForSeconds(.3f);

		gameObject.GetComponent<TweenRotation>().enabled = false;
		coll.GetComponent<Image>().enabled = true;

		yield return new WaitForSeconds(.2f);

		gameObject.transform.SetParent(bottom_tray.transform);

		// Counts 1 to 4 reopen dragging. The fifth stitch leaves the needle Untagged and runs
		// NeedleMoveBack instead.
		if(sewCount < 5) {
			gameObject.tag = "Move";
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
		} else {
			StartCoroutine(NeedleMoveBack());
		}
	}

	/// <summary>
	/// Waits 0.5 s and moves the needle back. At 0.26 s, just after the 0.25 s tween, it hides the
	/// needle and enables tool 6.
	/// </summary>
	IEnumerator NeedleMoveBack() {
		yield return new WaitForSeconds(.5f);

		_sc.particlesEffect();
		gameObject.transform.SetParent(bottom_tray.transform);

		iTween.MoveTo(gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));

		yield return new WaitForSeconds(.26f);

		GetComponent<Image>().enabled = false;
		_manager.EnableTool(6);
	}

	// Called on Pointer Begin Drag
	bool canMove;
	public void BeginDrag () {
		// Ignored while Untagged. It sets canMove so Drag follows the pointer only once a drag has
		// begun, shows all five stitch hints (the array needs at least five entries) and removes
		// any iTween on the object, such as a looping pulse, so it does not fight the pointer.
		if(gameObject.tag != "Untagged") {
			canMove = true;
			gameObject.GetComponent<Image>().enabled = true;
			gameObject.GetComponent<TweenScale>().enabled = false;

			for(int i = 0; i < 5; i ++)
				stitchHints[i].SetActive(true);
			
			DestroyImmediate(GetComponent<iTween>());
		}
	}

	// Called on Pointer Drag
	public void Drag () {
		if(gameObject.tag != "Untagged" && canMove) {
			// A z of 10 converts the screen point at that depth in front of the main camera.
			gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}

	// Called on Pointer End Drag
	public void EndDrag () {
		// On release away from a stitch, the needle glides back to returnPosition in 0.25 s and
		// ChangeImages runs at 0.26 s, after the tween ends.
		if(gameObject.tag != "Untagged") {
			iTween.MoveTo(gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
			Invoke("ChangeImages", .26f);

			// Restores the tray's tag, which a stitch hit sets to Untagged.
			bottom_tray.tag = "Move";
			for(int i = 0; i < 5; i ++)
				stitchHints[i].SetActive(false);
		}
	}

	void ChangeImages () {
		tray_img.enabled = true;
		gameObject.GetComponent<Image>().enabled = false;
	}
}
