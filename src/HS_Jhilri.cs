/*
 * Drives a draggable tray tool through press, drag and release, and snaps it onto whichever of
 * eight named target colliders it touches. BeginDrag swaps the tray image for the moving child and
 * shows the hint pair chosen by turn. Drag follows the pointer, and EndDrag tweens the tool back
 * to returnPosition. A trigger hit clears the tag and parents the tool to the target, which blocks
 * all three drag handlers until HS_JhilriAnimation retags it and starts JhilriBack. canBegin and
 * canDrag stop a new drag from starting until a return has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HS_Jhilri : MonoBehaviour {

	private GameObject bottom_tray;
	private Image tray_img;
	private GameObject moving_tool;
	/// <summary>
	/// Local position inside bottom_tray. Both return paths tween here with islocal set, so it only
	/// lands correctly while the tool is parented to bottom_tray.
	/// </summary>
	public Vector3 returnPosition;
	/// <summary>
	/// Selects which hint pair BeginDrag shows and EndDrag hides (0 to 3); HS_JhilriAnimation
	/// raises it to 1, 2 and 3 as each left and right pair is finished, and any other value shows
	/// no hint.
	/// </summary>
	public int turn;
    public GameObject jhilriremove_hint_l;
    public GameObject jhilriremove_hint_r;
    public GameObject lungsremove_hint_l;
    public GameObject lungsremove_hint_r;
    public GameObject jhilriback_hint_l;
    public GameObject jhilriback_hint_r;
    public GameObject lungback_hint_l;
    public GameObject lungback_hint_r ;


    private HS_Tools _manager;
	private SoundController _sc;

	/// <summary>
	/// Set only by a successful BeginDrag and cleared by EndDrag or by any snap, so Drag stops
	/// moving the tool once it is attached.
	/// </summary>
	private bool canDrag;
	/// <summary>
	/// Cleared when a drag begins and restored by EnableTool only after the tool has tweened home,
	/// so a press during the return animation is ignored.
	/// </summary>
	private bool canBegin = true;

	void Start()
	{
		tray_img = gameObject.GetComponent<Image> ();
		// The tool needs a first child (the moving image) and a parent (the tray) for these
		// lookups to succeed.
		moving_tool = gameObject.transform.GetChild (0).gameObject;
		bottom_tray = gameObject.transform.parent.gameObject;
		_manager = FindObjectOfType<HS_Tools> ();
		_sc = FindObjectOfType<SoundController> ();
	}
		
    
	/// <summary>
	/// Every branch repeats one snap with its own local offset and mirror. The tool becomes a child
	/// of the hit collider, and both colliders are disabled so the hit cannot repeat. The tool's
	/// tag is cleared to lock the drag handlers, and the moving image is hidden while its first
	/// child is tagged MoveToolTag. For example, JhilriCollider_left lands at x -20 with scale 1,
	/// while JhilriCollider_right lands at x 20 with scale -1, which mirrors the tool horizontally.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.name == "JhilriCollider_left") {
			print ("Jhilri Left Collision");
			gameObject.tag = "Untagged";
		    canBegin = false;
			canDrag = false;
			gameObject.transform.parent = collider.transform;
			collider.GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			// The offset is in the collider's space because the tool was just reparented to it.
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-20, 140, 0), "time", 0.1f, "islocal", true));
			moving_tool.GetComponent<Image> ().enabled = false;
			moving_tool.transform.GetChild (0).tag = "MoveToolTag";
			// Each target collider needs an imaged first child, which is hidden once the tool sits
			// there.
			collider.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			gameObject.transform.localScale = Vector3.one;

            _manager.StartCoroutine("Pop", gameObject);
            _sc.PlayCollisionSound ();
		}
		if (collider.name == "JhilriCollider_right") {
			print ("Jhilri Right Collision");
			gameObject.tag = "Untagged";
			canDrag = false;
            canBegin = false;
            gameObject.transform.parent = collider.transform;
			collider.GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (20, 140, 0), "time", 0.1f, "islocal", true));
			moving_tool.GetComponent<Image> ().enabled = false;
			moving_tool.transform.GetChild (0).tag = "MoveToolTag";
			collider.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			gameObject.transform.localScale = new Vector3 (-1, 1, 1);

            _manager.StartCoroutine("Pop", gameObject);
            _sc.PlayCollisionSound ();
		}
		if (collider.name == "LungCollider_right") {
			print ("Lung Right Collision");
			gameObject.tag = "Untagged";
			canDrag = false;
            canBegin = false;
            gameObject.transform.parent = collider.transform;
			collider.GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (30, 140, 0), "time", 0.1f, "islocal", true));
			moving_tool.GetComponent<Image> ().enabled = false;
			moving_tool.transform.GetChild (0).tag = "MoveToolTag";
			collider.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			gameObject.transform.localScale = new Vector3 (-1, 1, 1);

            _manager.StartCoroutine("Pop", gameObject);
            _sc.PlayCollisionSound ();
		}
		if (collider.name == "LungCollider_left") {
			print ("Lung Left Collision");
			gameObject.tag = "Untagged";
			canDrag = false;
            canBegin = false;
            gameObject.transform.parent = collider.transform;
			collider.GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-30, 140, 0), "time", 0.1f, "islocal", true));
			moving_tool.GetComponent<Image> ().enabled = false;
			moving_tool.transform.GetChild (0).tag = "MoveToolTag";
			collider.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			gameObject.transform.localScale = Vector3.one;

            _manager.StartCoroutine("Pop", gameObject);
            _sc.PlayCollisionSound ();
		}

        // The back targets use the same snap with wider offsets: ±70 for the lung back colliders
        // and ±80 for the jhilri back colliders.
        if (collider.name == "LungBack_left") {
            print ("Lung Back Left Collision");
            gameObject.tag = "Untagged";
            canDrag = false;
            canBegin = false;
            gameObject.transform.parent = collider.transform;
            collider.GetComponent<BoxCollider2D> ().enabled = false;
            GetComponent<BoxCollider2D> ().enabled = false;
            iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (70, 140, 0), "time", 0.1f, "islocal", true));
            moving_tool.GetComponent<Image> ().enabled = false;
            moving_tool.transform.GetChild (0).tag = "MoveToolTag";
            collider.transform.GetChild (0).GetComponent<Image> ().enabled = false;
            gameObject.transform.localScale = new Vector3 (-1, 1, 1);

            _manager.StartCoroutine("Pop", gameObject);
            _sc.PlayCollisionSound ();
        }
        if (collider.name == "LungBack_right") {
            print ("Lung Back Right Collision");
            gameObject.tag = "Untagged";
            canDrag = false;
            canBegin = false;
            gameObject.transform.parent = collider.transform;
            collider.GetComponent<BoxCollider2D> ().enabled = false;
            GetComponent<BoxCollider2D> ().enabled = false;
            iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-70, 140, 0), "time", 0.1f, "islocal", true));
            moving_tool.GetComponent<Image> ().enabled = false;
            moving_tool.transform.GetChild (0).tag = "MoveToolTag";
            collider.transform.GetChild (0).GetComponent<Image> ().enabled = false;
            gameObject.transform.localScale = Vector3.one;

            _manager.StartCoroutine("Pop", gameObject);
            _sc.PlayCollisionSound ();
        }
        if (collider.name == "JhilriBack_left") {
            print ("Jhilri Back Left Collision");
            gameObject.tag = "Untagged";
            canDrag = false;
            canBegin = false;
            gameObject.transform.parent = collider.transform;
            collider.GetComponent<BoxCollider2D> ().enabled = false;
            GetComponent<BoxCollider2D> ().enabled = false;
            iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (80, 140, 0), "time", 0.1f, "islocal", true));
            moving_tool.GetComponent<Image> ().enabled = false;
            moving_tool.transform.GetChild (0).tag = "MoveToolTag";
            collider.transform.GetChild (0).GetComponent<Image> ().enabled = false;
            gameObject.transform.localScale = new Vector3 (-1, 1, 1);

            _manager.StartCoroutine("Pop", gameObject);
            _sc.PlayCollisionSound ();
        }
        if (collider.name == "JhilriBack_right") {
            print ("Jhilri Back Right Collision");
            gameObject.tag = "Untagged";
            canDrag = false;
            canBegin = false;
            gameObject.transform.parent = collider.transform;
            collider.GetComponent<BoxCollider2D> ().enabled = false;
            GetComponent<BoxCollider2D> ().enabled = false;
            iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-80, 140, 0), "time", 0.1f, "islocal", true));
            moving_tool.GetComponent<Image> ().enabled = false;
            moving_tool.transform.GetChild (0).tag = "MoveToolTag";
            collider.transform.GetChild (0).GetComponent<Image> ().enabled = false;
            gameObject.transform.localScale = Vector3.one;

            _manager.StartCoroutine("Pop", gameObject);
            _sc.PlayCollisionSound ();
        }
    }



	/// <summary>
	/// Started by HS_JhilriAnimation after a click on a snapped tool. The 0.7 s wait outlasts that
	/// click's 0.5 s tweens. The tool is then tweened home over 0.25 s, ChangeImages restores the
	/// tray look, and EnableTool at 0.26 s reopens BeginDrag.
	/// </summary>
	IEnumerator JhilriBack()
	{

		yield return new WaitForSeconds (.7f);
		// Reparenting must precede the local tween, otherwise returnPosition would be read in the
		// target collider's space.
		gameObject.transform.parent = bottom_tray.transform;
		iTween.MoveTo (gameObject, iTween.Hash ("position", returnPosition, "time", .25f, "islocal", true));
		Invoke ("ChangeImages", .25f);
		Invoke ("EnableTool", .26f);
	}


	/// <summary>
	/// Starts only when the tool is tagged and no return is running. It re-enables the collider
	/// that EndDrag and a snap disable, and stops TweenScale so the scale stays at one while
	/// dragging.
	/// </summary>
	public void BeginDrag()
	{
		if (gameObject.tag != "Untagged" && canBegin) {
            canBegin = false;
		    GetComponent<BoxCollider2D> ().enabled = true;
			GetComponent<TweenScale> ().enabled = false;
			gameObject.transform.localScale = Vector3.one;
			tray_img.enabled = false;
			moving_tool.SetActive (true);

		    if (turn == 0) {
		        jhilriremove_hint_l.SetActive(true);
		        jhilriremove_hint_r.SetActive(true);
		    }
            if (turn == 1)
            {
                lungsremove_hint_l.SetActive(true);
                lungsremove_hint_r.SetActive(true);
            }
            if (turn == 2)
            {
                lungback_hint_l.SetActive(true);
                lungback_hint_r.SetActive(true);
            }
            if (turn == 3)
            {
                jhilriback_hint_l.SetActive(true);
                jhilriback_hint_r.SetActive(true);
            }
            canDrag = true;
		}
	}

	public void Drag()
	{
		if (gameObject.tag != "Untagged" && canDrag) {
			// A z of 10 gives the distance from the main camera at which the screen point is
			// converted.
			gameObject.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}

	/// <summary>
	/// Acts only on a drop that did not snap, because a snap clears both the tag and canDrag and
	/// JhilriBack handles that return. The collider is disabled first so the tool cannot snap onto
	/// a target it passes on the way home. ChangeImages at 0.21 s swaps images just before the 0.25
	/// s tween ends.
	/// </summary>
	public void EndDrag()
	{
		if (gameObject.tag != "Untagged" && canDrag) {
		    canDrag = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			gameObject.GetComponent<TweenScale> ().enabled = true;
			iTween.MoveTo (gameObject, iTween.Hash ("position", returnPosition, "time", .25, "islocal", true));
			Invoke ("ChangeImages", .21f);
			Invoke ("EnableTool", .25f);
		    if (turn == 0) {
		        jhilriremove_hint_l.SetActive(false);
		        jhilriremove_hint_r.SetActive(false);
		    }
            if (turn == 1)
            {
                lungsremove_hint_l.SetActive(false);
                lungsremove_hint_r.SetActive(false);
            }
            if (turn == 2)
            {
                lungback_hint_l.SetActive(false);
                lungback_hint_r.SetActive(false);
            }
            if (turn == 3)
            {
                jhilriback_hint_l.SetActive(false);
                jhilriback_hint_r.SetActive(false);
            }
        }
	}

	/// <summary>
	/// Restores the resting look and re-enables the moving image, which a snap turned off, ready
	/// for the next drag.
	/// </summary>
	void ChangeImages()
	{
		tray_img.enabled = true;
		moving_tool.SetActive (false);
		gameObject.transform.localScale = Vector3.one;
		moving_tool.GetComponent<Image> ().enabled = true;
	}

	void EnableTool()
	{
	    canBegin = true;
	}


}
