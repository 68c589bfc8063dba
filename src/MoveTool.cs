/*
 * Drag handling shared by the toolbox tools. canBegin gates the start of a drag and canDrag gates
 * movement. Tag "Untagged" blocks both. Start records the parent, sibling index and moving child
 * so that EndDrag, MoveBack and ChangeImages can restore them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoveTool : MonoBehaviour 
{
	public Vector3 returnPosition;

	public float beginRot;
	public float endRot;

	public int totalCollisions = 0;

	GameObject movingTool;

	Transform toolParent;
	int childNo;
	public Image[] hints;
	bool isFirstTime = false;
	bool isShowHints = false;

	public bool canBegin =false;
	public bool canDrag = false;
	void Start () 
	{
		toolParent =  this.gameObject.transform.parent;
		movingTool = this.gameObject.transform.GetChild(0).gameObject;
		childNo = this.gameObject.transform.GetSiblingIndex();
		isShowHints = true;
		canBegin = true;
	}

	public void BeingDrag()
	{
		if(this.gameObject.tag != "Untagged" && canBegin)
		{
			canBegin = false;
			movingTool.SetActive(true);
			GetComponent<Image>().enabled = false;
			iTween.RotateTo(this.gameObject,iTween.Hash("z", beginRot, "time",0.5,"easetype", iTween.EaseType.easeOutBack));
			// Moving the parent last draws the dragged tool above the other tool slots.
			this.gameObject.transform.parent.SetAsLastSibling();
			GetComponent<BoxCollider2D>().enabled = true;
			// Removes an iTween component on the tool, such as the looping pulse
			// G1_Manager.EnableTool starts.
			DestroyImmediate(GetComponent<iTween>());
			if(!isFirstTime)
			{
				ResetHints();
				isFirstTime = true;
			}
			ShowHints();
			isShowHints = false;
			canDrag = true;
		}
	}

	public void Drag()
	{
		if(this.gameObject.tag != "Untagged" && canDrag)
		{
			this.gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}

	public void EndDrag()
	{
		if(this.gameObject.tag != "Untagged")
		{
			// Collision scripts may have reparented the tool, so it goes back to its slot first.
			this.gameObject.transform.parent = toolParent;
			iTween.MoveTo(this.gameObject, iTween.Hash ("position", returnPosition, "time", 1.0f,"islocal",true,"easetype",iTween.EaseType.easeOutBack,"oncomplete","ChangeImages"));
			iTween.RotateTo(this.gameObject,iTween.Hash("z", endRot, "time",1.0f,"islocal",true,"easetype", iTween.EaseType.easeOutBack));
			GetComponent<BoxCollider2D>().enabled = false;
			DisableHints();
			isShowHints = true;
			canDrag = false;
			movingTool.tag = "Untagged";
		}
	}

	void ChangeImages()
	{
		movingTool.SetActive(false);
		GetComponent<Image>().enabled = true;
		this.gameObject.transform.SetSiblingIndex(childNo);
		// canBegin returns 0.1 s after the tool lands, so a new drag cannot start mid-return.
		Invoke ("EnableTool",0.1f);
	}

	void EnableTool()
	{
		canBegin = true;
	}

	public void MoveBack()
	{
		this.gameObject.tag ="Untagged";

		this.gameObject.transform.parent = toolParent;
		float distance = Vector3.Distance(this.gameObject.transform.localPosition,returnPosition);
		// Speed is distance / 0.8, so the trip lasts about 0.8 s at any distance: 400 units gives
		// speed 500.
		iTween.MoveTo(this.gameObject, iTween.Hash ("position", returnPosition,"speed",distance/0.8f,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
		iTween.RotateTo(this.gameObject,iTween.Hash("z", endRot, "time",0.5f,"islocal",true,"easetype", iTween.EaseType.easeOutBack));
		GetComponent<BoxCollider2D>().enabled = false;
		Invoke ("ChangeImages", 0.5f);
	}

	public void ResetHints()
	{
		for(int i =0; i<hints.Length; i++)
		{
			hints[i].enabled = true;
		}
	}

	public void ShowHints()
	{
		StartCoroutine(ShowHints_E());
	}

	public void DisableHints()
	{
		for(int i = 0; i< hints.Length; i++)
		{
			hints[i].gameObject.SetActive(false);
		}
	}

	IEnumerator ShowHints_E()
	{
		yield return new WaitForSeconds(0.1f);
		for(int i = 0; i< hints.Length; i++)
		{
			// A zero-duration cross-fade resets alpha to 1 at once before showing the hints.
			hints[i].CrossFadeAlpha(1.0f,0f,false);
			hints[i].gameObject.SetActive(true);
			
		}
	}
}
