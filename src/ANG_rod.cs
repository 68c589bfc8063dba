/*
 * Handles a draggable tool that locks onto the object named "RodCollider", then runs a timed popup
 * sequence and a tap-by-tap pump step. BeginDrag, Drag and EndDrag act only while the tag is not
 * "Untagged". OnTriggerEnter2D sets that tag, so the tool stops responding to drags once it has
 * snapped. StrechGandagi advances the taps counter on each pump tap, and its fourth call schedules
 * CompressGandagi, which hands control to HS_PopupManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ANG_rod : MonoBehaviour 
{
	public Vector3 returnPosition;

	Image tray_img;
	GameObject moving_tool;
	GameObject bottom_tray;

	Fade _Fade;
	public GameObject rodPopup;
	public GameObject rod;
	public GameObject bloodParticle;
	public GameObject jaali;
	public GameObject baloon;
	public GameObject charbi1,charbi2;
	public GameObject okButton;
	public GameObject pumpObj;
	public GameObject pumpCover;
	public GameObject pump;
	public GameObject donePopup;

	GameObject rod_collider;
	SoundController _sc;
	public GameObject gift;

	bool canMove = false;

	/// <summary>
	/// Counts StrechGandagi calls and indexes the pump's child frames, so the pump needs one child
	/// per tap that reaches it.
	/// </summary>
	int taps = 0;
	void Start () 
	{
		tray_img = this.gameObject.GetComponent<Image>();
		moving_tool = this.gameObject.transform.GetChild(0).gameObject;
		bottom_tray = this.gameObject.transform.parent.gameObject;
		_sc = FindObjectOfType<SoundController>();
		_Fade = FindObjectOfType<Fade>();
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.name == "RodCollider")
		{
			this.gameObject.tag = "Untagged";
			// Parenting to the collider first makes the local target below an offset from the rod
			// collider.
			this.gameObject.transform.parent = collider.transform;
			this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(this.gameObject, iTween.Hash ("position", new Vector3(4.0f,-77.0f,0.0f), "time", 0.2f,"islocal",true, "easetype", iTween.EaseType.linear));

			rod_collider = collider.gameObject;
			_sc.PlayCollisionSound();
			StartCoroutine(EnablePopup());
		}
	}


	/// <summary>
	/// Each step waits for the one before: the popup scales in 0.5 s after the snap, the rod tweens
	/// in 1 s later and the pump object 2 s after that.
	/// </summary>
	IEnumerator EnablePopup()
	{
		yield return new WaitForSeconds(0.5f);
		rodPopup.GetComponent<TweenScale>().enabled = true;
		_sc.PlayPopupWooshSound();
		yield return new WaitForSeconds(1.0f);
		rod.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(2.0f);
		pumpObj.GetComponent<TweenPosition>().enabled = true;

	}

	public void BeginDrag()
	{
		if(this.gameObject.tag != "Untagged")
		{
			tray_img.enabled = false;
			moving_tool.SetActive(true);
			canMove = true;
			// Pauses the idle scale tween while dragging; EndDrag re-enables it.
			this.gameObject.GetComponent<TweenScale>().enabled = false;
		}
	}

	public void Drag()
	{

		if(this.gameObject.tag != "Untagged" && canMove)
		{
			// A z of 10 places the pointer 10 units in front of the main camera before converting
			// to world space.
			this.gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}

	public void EndDrag()
	{
		if(this.gameObject.tag != "Untagged")
		{
			iTween.MoveTo(this.gameObject, iTween.Hash ("position", returnPosition, "time", 0.25,"islocal",true));
			
			// 0.26 s lands just after the 0.25 s return tween, so the tray image comes back once
			// the tool has arrived.
			Invoke ("ChangeImages",0.26f);
			this.gameObject.GetComponent<TweenScale>().enabled = true;
		}
	}

	void ChangeImages()
	{
		tray_img.enabled = true;
		moving_tool.SetActive(false);
	}

	public void StrechGandagi()
	{
		// The first tap hides the pump's own image and shows frame 0. Later taps show frame taps
		// and hide the one before it, so the third tap (taps 2) shows child 2 and hides child 1.
		if(taps == 0)
			pump.GetComponent<Image>().enabled = false;
		pump.transform.GetChild(taps).gameObject.SetActive(true);
		if(taps != 0)
			pump.transform.GetChild(taps-1).gameObject.SetActive(false);
		if(taps!=4)
		{
			// Jaali and baloon widen by 0.1 in x per tap until jaali reaches 1. Each charbi
			// narrows by 0.2 in x while its y scale is above zero.
			if(jaali.transform.localScale.x<1f)
			{
				jaali.transform.localScale = new Vector2(jaali.transform.localScale.x+0.1f,jaali.transform.localScale.y);
				baloon.transform.localScale = new Vector2(baloon.transform.localScale.x+0.1f,baloon.transform.localScale.y);
				SoundController._SC.ClickBP ();
				if(charbi1.transform.localScale.y>0)
					charbi1.transform.localScale = new Vector2(charbi1.transform.localScale.x-0.2f,charbi1.transform.localScale.y);
				if(charbi2.transform.localScale.y>0)
					charbi2.transform.localScale = new Vector2(charbi2.transform.localScale.x-0.2f,charbi2.transform.localScale.y);
			}
		}
		// On the fourth tap (taps 3) the pump button is locked, the pump eases out to local x
		// -350, and compression starts 1 s later.
		if(taps==3)
		{
			pumpCover.GetComponent<Button>().interactable = false;
			iTween.MoveTo(pumpObj,iTween.Hash("x",-350,"time",0.7f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
			Invoke("CompressGandagi",1.0f);
		}
		taps++;
	}

	public void CompressGandagi()
	{
		iTween.ScaleTo(baloon,iTween.Hash ("scale", new Vector3(0.29f,1,1), "time", 1.0f,"islocal",true, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(jaali,iTween.Hash ("scale", new Vector3(0.39f,1,1), "time", 1.0f,"islocal",true, "easetype", iTween.EaseType.linear));
		pumpObj.transform.localScale = Vector3.zero;
		// The 1.2 s delay lets the 1 s shrink finish before the rod slides away.
		iTween.MoveTo(rod,iTween.Hash ("position", new Vector3(845f,-361f,0f), "time", 0.5f,"islocal",true, "easetype", iTween.EaseType.linear,"delay",1.2f));
		HS_PopupManager.instance.Invoke("CloseAngina",1.5f);
	}
	public void MoveBackRod()
	{
		rod.GetComponent<TweenPosition>().PlayReverse();
	}

	IEnumerator MoveBackPopup()
	{
		yield return new WaitForSeconds(0f);
		bloodParticle.GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(4.0f);
		rodPopup.GetComponent<TweenPosition>().enabled = true;

		yield return new WaitForSeconds(1.0f);
		_sc.PlayPopupWooshSound();
		donePopup.GetComponent<TweenScale>().enabled = true;


	}
	public void DoneClick(Button butt)
	{
	}
	IEnumerator ChangeScene()
	{
		Fade._Fade.FadeInFadeOut();
		yield return new WaitForSeconds(0.7f);
		Application.LoadLevel("CharacterSelection");
	}

	IEnumerator PumpScaleDown()
	{
		yield return new WaitForSeconds(0.7f);
		pumpObj.transform.localScale = Vector3.zero;
		okButton.GetComponent<Image>().enabled = true;
	}

}
