/*
 * Shows and updates a stored experience total. Start reads it into the Text on this object.
 * IncreaseXP adds 10, saves the result through MyUtils, updates the text and plays a short scale
 * pop. A static instance set in Awake lets other scripts reach it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class XP : MonoBehaviour {
	public Text XPtext;

	public static XP instance;
	void Awake(){
		// Each new XP overwrites instance, so it points to the most recently awakened one.
		instance = this;
	}

	// Use this for initialization
	void Start () {
		XPtext = GetComponent<Text> ();
		XPtext.text = MyUtils.GetInt(MyConstants.XP).ToString();
	}

	public void IncreaseXP(){
		int xp = MyUtils.GetInt (MyConstants.XP);
		// Example: a stored 30 becomes 40, which is saved and shown.
		xp += 10;
		print (xp);
		MyUtils.SetInt (MyConstants.XP, xp);
		XPtext.text = xp.ToString();
		StartCoroutine (XPAnim());
	}

	/// <summary>
	/// The text doubles in size over 0.15 s and, after 0.2 s, returns to scale 1 over 0.15 s.
	/// </summary>
	IEnumerator XPAnim(){
		iTween.ScaleTo(XPtext.gameObject, iTween.Hash("scale", new Vector3(2, 2, 2), "time", .15f, "islocal", true, "easetype", iTween.EaseType.linear));	
		yield return new WaitForSeconds(.2f);
		iTween.ScaleTo(XPtext.gameObject, iTween.Hash("scale", Vector3.one, "time", .15f, "islocal", true, "easetype", iTween.EaseType.linear));	
	}
}
