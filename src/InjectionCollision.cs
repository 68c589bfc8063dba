/*
 * Snaps a syringe onto an "InjectionCollider", makes the piston tappable, and on tap pushes the
 * piston and counts one injection. ResetInjection then re-arms the tool or, after totalCollision
 * injections, sends it back and asks G1_Manager for the next tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InjectionCollision : MonoBehaviour 
{
	public GameObject piston;
	Vector3 pistonPosition;
	public int currentCollision;
	public int totalCollision;
	float colliderRot;
	public Image[] injectionSprites; 

	public GameObject tapTrigger;
	// Use this for initialization
	void Start () 
	{
		pistonPosition = piston.transform.localPosition;
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.name == "InjectionCollider")
		{
			this.gameObject.tag = "Untagged";
			collider.enabled = false;
			collider.transform.parent.Find("hint").GetComponent<Image>().enabled = false;
			// The collider's z rotation is stored so ResetInjection can rotate by its negative
			// afterwards.
			colliderRot = collider.transform.localRotation.eulerAngles.z;
			this.GetComponent<BoxCollider2D>().enabled = false;
			this.gameObject.transform.parent = collider.transform;
			iTween.MoveTo(this.gameObject,iTween.Hash("position", new Vector3(60.0f,-75.0f,0.0f), "time", 0.1f, "islocal", true,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(this.gameObject,iTween.Hash("z", 0, "time", 0.2f,"delay",0.1f,"islocal",true,"easetype",iTween.EaseType.linear));

			piston.tag = "MoveTool";
			tapTrigger.SetActive(true);
			// Moving the spot's parent last draws it above its siblings in the UI.
			collider.transform.parent.SetAsLastSibling();
		}
	}


	public void TapInjection()
	{
		// The piston tag check lets only one tap through per insertion; the tap clears the tag at
		// once.
		if(piston.tag == "MoveTool")
		{
			tapTrigger.SetActive(false);
			piston.tag = "Untagged";
			SoundController._SC.PlayInjectionInsertSound();
			iTween.MoveTo(piston,iTween.Hash("y", 65.0f, "time", 0.5f,"islocal",true,"easetype",iTween.EaseType.linear));
			StartCoroutine(ResetInjection());
		}
	}

	IEnumerator InjectionAnimation_E()
	{
		// Cross-fades sprite 0 to 1, then 1 to 2, each over 0.5 s, before resetting.
		injectionSprites[0].CrossFadeAlpha(0.0f,0.5f,false);
		injectionSprites[1].CrossFadeAlpha(1.0f,0.5f,false);
		yield return new WaitForSeconds(0.51f);
		injectionSprites[1].CrossFadeAlpha(0.0f,0.5f,false);
		injectionSprites[2].CrossFadeAlpha(1.0f,0.5f,false);

		StartCoroutine(ResetInjection());
	}

	/// <summary>
	/// Over about 1.6 s the syringe rotates back, then the piston returns to the local position
	/// recorded in Start, and only then is the injection counted.
	/// </summary>
	IEnumerator ResetInjection()
	{

		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(this.gameObject,iTween.Hash("z", colliderRot*-1, "time", 0.1f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(piston,iTween.Hash("position", pistonPosition, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		currentCollision++;
		ToolBar.instance.FillBar(currentCollision);

		if(currentCollision != totalCollision)
		{
			this.gameObject.tag = "MoveTool";
			GetComponent<MoveTool>().canBegin = true;
			GetComponent<BoxCollider2D>().enabled = true;
		}
		else
		{
			SoundController._SC.particlesEffect ();
			GetComponent<MoveTool>().Invoke ("MoveBack",0.5f);
			G1_Manager.instance.Invoke("EnableTool",0.5f);
		}
	}
}
