using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Cotton step for blood. Each touch lowers the alpha by 0.2, so five touches clear a spot with
/// alpha 1; the 0.01 margin covers the float remainder that five steps of 0.2 leave above zero.
/// </summary>
public class TissueCollider : MonoBehaviour {
	Image blood;
	Color bloodColor;
	public int collisionNo;
	public int totalCollision;
	// Use this for initialization
	void Start () 
	{
		
	}

void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.name == "blood")
		{
			SoundController._SC.PlayCottonBudrubbingSound ();
			blood = collider.GetComponent<Image>();
			bloodColor = blood.color;
			bloodColor.a-=0.2f;
			blood.color = bloodColor;

			if(bloodColor.a <= 0.01f)
			{
				collider.enabled = false;
				collider.transform.parent.Find("hint").GetComponent<Image>().enabled = false;
			}

			// Only the touch that reaches zero alpha counts, and disabling the collider stops any
			// repeat.
			if(bloodColor.a <= 0.01f)
			{
				collisionNo++;
				ToolBar.instance.FillBar(collisionNo);
				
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
