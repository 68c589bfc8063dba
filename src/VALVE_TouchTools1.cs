using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drag-and-return tool that keeps one image throughout.
/// </summary>
public class VALVE_TouchTools1 : MonoBehaviour {

	public GameObject GameManager;
	public Vector3 returnPosition;
	Image trayImage;
#pragma warning disable
	Image movingImage;

	// Use this for initialization
	void Start () {
		trayImage = gameObject.GetComponent<Image>();
		movingImage = trayImage;
	}

	// Update is called once per frame
	void Update () {

	}

	// Called on Pointer Begin Drag
	public void BeginDrag () {
		if(gameObject.tag != "Untagged") {
		}
	}

	// Called on Pointer Drag
	public void Drag () {
		if(gameObject.tag != "Untagged") {
			print ("Drag");
			// Depth 10 places the point 10 units in front of the main camera.
			gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}

	// Called on Pointer End Drag
	public void EndDrag () {
		if(gameObject.tag != "Untagged") {
			iTween.MoveTo(gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
			// Fires 0.23 s, slightly before the 0.25 s return tween ends.
			Invoke("ChangeImages", .23f);		
		}
	}

	public void ChangeImages () {
	}
}
