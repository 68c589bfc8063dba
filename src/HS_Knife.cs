/*
 * Lets the player drag a knife from the tray onto one target and then cut by dragging downward.
 * BeginDrag, Drag and EndDrag move the knife and return it to returnPosition when it is dropped
 * anywhere else. Touching KnifeCollider snaps the knife, clears its tag to lock those handlers and
 * tags the moving child so KnifeDrag starts working. Downward KnifeDrag steps fill the blood and
 * cut images, and a full blood image starts KnifeMoveBack, which returns the knife and enables
 * manager tool 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HS_Knife : MonoBehaviour {

	private GameObject bottom_tray;
	private Image tray_img;
	private GameObject moving_tool;
	public Vector3 returnPosition;
	private GameObject knife_collider;
	public Image blood_image;
	public Image cut_image;
	private HS_Tools _manager;
    public GameObject hint;
    private SoundController _sc;


    private float previousTime;
    private float currentTime;
    /// <summary>
    /// Pointer position from the previous KnifeDrag call; a step counts as a cut only when the
    /// current y is lower.
    /// </summary>
    private Vector2 LastPosition;

	private bool canDrag;
	private bool canBegin = true;

	void Start()
	{
		tray_img = gameObject.GetComponent<Image> ();
		moving_tool = gameObject.transform.GetChild (0).gameObject;
		bottom_tray = gameObject.transform.parent.gameObject;
		_manager = FindObjectOfType<HS_Tools> ();
		_sc = FindObjectOfType<SoundController> ();
	}


	void OnTriggerEnter2D(Collider2D collider)
	{

		if (collider.name == "KnifeCollider") {
			gameObject.tag = "Untagged";
		    hint.SetActive(false);
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			gameObject.transform.parent = collider.transform;
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (40, -80, 0), "time", .1f, "islocal", true));
			blood_image.enabled = true;
			cut_image.enabled = true;
			knife_collider = collider.gameObject;
			_sc.PlayCollisionSound ();
			moving_tool.tag = "MoveToolTag";
		}
	}

	/// <summary>
	/// Each downward step moves the knife 3.5 local units down and adds 0.0065 to the blood fill
	/// and 0.0059 to the cut fill. Starting from 0, 153 steps give 0.9945, so the blood reaches 1
	/// on the 154th step, after 539 units of travel, with the cut fill at about 0.91.
	/// </summary>
	public void KnifeDrag()
	{
		blood_image.enabled = true;

		currentTime = Time.time;

		if (moving_tool.tag != "Untagged") {
			if (Input.mousePosition.y < LastPosition.y && blood_image.fillAmount<1) {
				gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x, gameObject.transform.localPosition.y - 3.5f, 0);
				blood_image.fillAmount += .0065f;
				cut_image.fillAmount += .0059f;

				// Clearing the tag here stops EndDrag from sending the knife home a second time
				// while KnifeMoveBack runs.
				if (blood_image.fillAmount >= 1) {
					gameObject.tag = "Untagged";
					_manager.PlayFinishParticles (knife_collider, new Vector3 (0, -250, -10));
					_manager.StartCoroutine ("Pop", gameObject);
					StartCoroutine (KnifeMoveBack ());
				}
			}
		}
		// Updated on every call, so an upward or sideways move just resets the reference without
		// filling anything.
		LastPosition = Input.mousePosition;
		previousTime = currentTime;
	}
		

	void EnableKnife()
	{
		moving_tool.tag = "MoveToolTag";
	}


	/// <summary>
	/// Reparenting to bottom_tray before the tween makes returnPosition read in tray space; the
	/// rotation is also reset to z 0.
	/// </summary>
	IEnumerator KnifeMoveBack()
	{
		
		yield return new WaitForSeconds (.5f);
		gameObject.transform.parent = bottom_tray.transform;
		iTween.MoveTo (gameObject, iTween.Hash ("position", returnPosition, "time", .25f, "islocal", true));
		iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "duration", .1f));
		Invoke ("ChangeImages", .25f);
		_manager.EnableTool (3);

	}

	public void BeginDrag()
	{
		if (gameObject.tag != "Untagged" && canBegin) {
            canBegin = false;
            GetComponent<TweenScale> ().enabled = false;
            hint.SetActive(true);
			gameObject.transform.localScale = Vector3.one;
			tray_img.enabled = false;
			moving_tool.SetActive (true);
            canDrag = true;
		}
	}

	public void Drag()
	{
		if (gameObject.tag != "Untagged" && canDrag) {
			gameObject.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}

	/// <summary>
	/// A drop that snapped is skipped, since the snap cleared the tag; otherwise the knife tweens
	/// home, its rotation is reset and BeginDrag reopens after 0.25 s.
	/// </summary>
	public void EndDrag()
	{
		if (gameObject.tag != "Untagged") {
            canDrag = false;
            gameObject.GetComponent<TweenScale> ().enabled = true;
            hint.SetActive(false);
			iTween.MoveTo (gameObject, iTween.Hash ("position", returnPosition, "time", .25, "islocal", true));
			iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "duration", .1f));
			Invoke ("ChangeImages", .21f);
            Invoke("EnableTool", .25f);
        }
	}

	void ChangeImages()
	{
		tray_img.enabled = true;
		moving_tool.SetActive (false);
		gameObject.transform.localScale = Vector3.one;
	}

	void EnableTool()
	{
	    canBegin = true;
	}


}
