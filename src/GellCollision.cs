/*
 * Fills gel spots for a tool. Each touch on "GellCollider" raises its child 1 image alpha by 0.2.
 * When alpha reaches 1, the spot's collider and hint are switched off and progress is counted.
 * After totalCollisions spots, the tool is sent back and G1_Manager enables the next tool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GellCollision : MonoBehaviour 
{
	public int totalCollisions;
	public int currentCollision;
	float colliderRot;
	Image gel;
	Color gelColor;
	void Start () 
	{
		
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.name == "GellCollider")
		{
			SoundController._SC.PlayCottonBudrubbingSound ();
			gel = collider.transform.GetChild(1).GetComponent<Image>();
			gelColor = gel.color;
			gelColor.a+=0.2f;
			gel.color = gelColor;

			if(gelColor.a >= 1)
			{
				collider.enabled = false;
				collider.transform.parent.Find("hint").GetComponent<Image>().enabled = false;
			}

			if(gelColor.a >= 1)
			{
				currentCollision++;
				ToolBar.instance.FillBar(currentCollision);
				if(currentCollision == totalCollisions)
				{
					SoundController._SC.particlesEffect ();
					this.gameObject.GetComponent<MoveTool>().Invoke ("MoveBack",0.5f);
					G1_Manager.instance.Invoke("EnableTool",0.5f);
				}
			}


		}
	}


	IEnumerator GelAnimation(Transform collider)
	{
		yield return new WaitForSeconds(0.5f);
		collider.GetComponent<Animation>().Play("GelAnimation");
		yield return new WaitForSeconds(1.1f);
		iTween.RotateTo(this.gameObject,iTween.Hash("z", colliderRot*-1, "time", 0.3f,"islocal",true));
		currentCollision++;
		// Unless the count is complete, the tool is re-armed for another drag by retagging it and
		// re-enabling its collider and MoveTool.canBegin.
		if(currentCollision != totalCollisions)
		{
			this.gameObject.tag = "MoveTool";
			GetComponent<BoxCollider2D>().enabled = true;
			GetComponent<MoveTool>().canBegin = true;
		}
		else
		{
			SoundController._SC.particlesEffect ();
			GetComponent<MoveTool>().Invoke ("MoveBack",0.5f);
			G1_Manager.instance.Invoke("EnableTool",0.5f);

		}

		ToolBar.instance.FillBar(currentCollision);
	}

}
