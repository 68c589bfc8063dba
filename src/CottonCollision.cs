using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cotton step. Each touch on a "gel" object lowers the alpha of both the gel and its sibling at
/// index 0 by 0.2, so five touches clear it from 1; the 0.01 margin covers the float remainder
/// that five steps of 0.2 leave above zero.
/// </summary>
public class CottonCollision : MonoBehaviour 
{
	Image gel;
	Image cut;
	Color gelColor,cutColor;
	public int collisionNo;
	public int totalCollision;
	void Start () 
	{
		
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.name == "gel")
		{
			SoundController._SC.PlayCottonBudrubbingSound ();
			gel = collider.GetComponent<Image>();
			cut = collider.transform.parent.GetChild(0).GetComponent<Image>();
			gelColor = gel.color;
			cutColor = cut.color;
			gelColor.a-=0.2f;
			gel.color = gelColor;

			cutColor.a-=0.2f;
			cut.color = cutColor;

			// The collider is turned off at zero alpha, so a cleared spot can't count twice.
			if(gelColor.a <= 0.01f)
			{
				collider.enabled = false;
			}

			if(gelColor.a <= 0.01f)
			{
				collisionNo++;
				ToolBar.instance.FillBar(collisionNo);

				if(collider.name == "gel")
					collider.transform.parent.parent.Find("hint").GetComponent<Image>().enabled = false;
				else
					collider.transform.parent.Find("hint").GetComponent<Image>().enabled = false;
				// Finishing returns the tool and unlocks the next one after the same 0.5 s delay.
				if(collisionNo == totalCollision)
				{
					SoundController._SC.particlesEffect ();
					this.gameObject.GetComponent<MoveTool>().Invoke("MoveBack",0.5f);
					G1_Manager.instance.Invoke("EnableTool",0.5f);
				}
			}
		}
	}
}
