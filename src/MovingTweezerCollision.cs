/*
 * Lives on the tweezer tip under a MoveTool parent. Touching "tray" drops the carried object onto
 * the tray: tray child 0 is shown if tweezer object 0 is active, otherwise child 1. It then hands
 * dragging back to the parent and counts progress until totalCollisions, when the tool goes home.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovingTweezerCollision : MonoBehaviour 
{
	public Transform tweezerObjects;
	public GameObject tweezerFront;
	public GameObject tweezerBack;
	public int collisionNo;
	public int totalCollisions;
	public ScrollRect myScroll;
	// Use this for initialization
	void Start () 
	{
		
	}
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.name == "tray")
		{
			SoundController._SC.PlayMetalSound();
		this.GetComponent<BoxCollider2D>().enabled = false;
			// Switches dragging back from the tip to the parent tweezer.
			this.gameObject.transform.parent.GetComponent<BoxCollider2D>().enabled = true;
			this.gameObject.transform.parent.tag = "MoveTool";
			this.gameObject.tag = "Untagged";
			iTween.RotateTo(tweezerBack,iTween.Hash("z", 0, "time", 0.1f,"islocal",true,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(tweezerFront,iTween.Hash("z", 0, "time", 0.1f,"islocal",true,"easetype",iTween.EaseType.linear));
		collider.enabled = false;
			if(tweezerObjects.GetChild(0).gameObject.activeSelf)
			{
				collider.transform.GetChild(0).gameObject.SetActive(true);
				tweezerObjects.GetChild(0).gameObject.SetActive(false);
			}
			else
			{
				collider.transform.GetChild(1).gameObject.SetActive(true);
				tweezerObjects.GetChild(1).gameObject.SetActive(false);
			}
			HandTray.instance.TrayOut();

			collisionNo++;
			ToolBar.instance.FillBar(collisionNo);
			if(collisionNo == totalCollisions)
			{
				SoundController._SC.particlesEffect ();
				// Untagging the parent locks further drags before MoveBack runs.
				this.gameObject.transform.parent.tag = "Untagged";
				this.gameObject.transform.parent.GetComponent<MoveTool>().Invoke ("MoveBack",0.5f);
				G1_Manager.instance.Invoke("EnableTool",0.5f);
			}
			// Scroll input is turned back on after each drop.
			myScroll.enabled = true;
		}
	}

}
