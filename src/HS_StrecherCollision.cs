using UnityEngine;
using System.Collections;

/// <summary>
/// Chest spreader; closing it ends the surgery.
/// </summary>
public class HS_StrecherCollision : MonoBehaviour {

	/// <summary>
	/// Started by name from HS_JhilriAnimation once both membranes are back.
	/// </summary>
	IEnumerator CloseStrecher () {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.5f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);

		AdsController._ads.SHOW_ON_SUCCESS();
		TopBar.instance.runTimer = false;
		SoundController._SC.PlayGoodJobSound();
		Superhero_Popup.instance.sceneChange = "SelectionScreen";
		Superhero_Popup.instance.ShowPopup("WELL DONE!\n\nYou've done a great job");
	}
}
