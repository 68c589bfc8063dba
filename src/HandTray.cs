/*
 * Slides a tray in to its local origin and out to x 500; instance is set in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandTray : MonoBehaviour 
{
	public static HandTray instance;
	// Use this for initialization
	void Start () 
	{
		instance = this;
	}

	public void TrayIn()
	{
		GetComponent<BoxCollider2D>().enabled = true;
		iTween.MoveTo(this.gameObject,iTween.Hash ("position", Vector3.zero, "time", 0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
		// Entering hides the tray's first two children and re-enables its collider.
		this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
		this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
	}

	public void TrayOut()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash ("position", new Vector3(500.0f,0.0f,0.0f), "time", 0.5f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
	}
}
