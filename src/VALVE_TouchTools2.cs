using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drag-and-return tool that shows its first child's image while dragging and its own image while
/// resting.
/// </summary>
public class VALVE_TouchTools2 : MonoBehaviour {

	public GameObject GameManager;
	public Vector3 returnPosition;
	Image trayImage;
#pragma warning disable
	Image movingImage;

	// Use this for initialization
	void Start () {
		trayImage = gameObject.GetComponent<Image>();
		// Requires at least one child carrying an Image.
		movingImage = gameObject.transform.GetChild (0).GetComponent<Image>();
	}

	// Update is called once per frame
	void Update () {

	}

	// Called on Pointer Begin Drag
	public void BeginDrag () {
		if(gameObject.tag != "Untagged") {
			trayImage.enabled = false;
			movingImage.enabled = true;
		}
	}

	// Called on Pointer Drag
	public void Drag () {
		if(gameObject.tag != "Untagged") {
			print ("Drag");
			gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}

	// Called on Pointer End Drag
	public void EndDrag () {
		if(gameObject.tag != "Untagged") {
			iTween.MoveTo(gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
			// Swaps images at 0.23 s, just before the 0.25 s return tween ends.
			Invoke("ChangeImages", .23f);		
		}
	}

	public void ChangeImages () {
		movingImage.enabled = false;
		trayImage.enabled = true;
	}
}
