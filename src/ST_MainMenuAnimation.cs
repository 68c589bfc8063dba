/*
 * Starts background music and slides the three menu buttons into their local stop positions with
 * an overshooting ease. The buttons arrive one after another rather than all at once.
 */
using UnityEngine;
using System.Collections;

public class ST_MainMenuAnimation : MonoBehaviour {

	public GameObject playButton,rateButton,moreButton;
	public Vector3 playButtonStopPossiton, rateButtonStopPosition, moreButtonStopPosition;

	void Start () {
		SoundController._SC.PlayBgMusic ();
		AnimationFunction ();
	}
	

	void Update () {
	
	}

	#region Animation
	void AnimationFunction(){
		StartCoroutine ("Animation_E");
	}

	/// <summary>
	/// After 0.25 s the play button moves. After another 0.25 s the rate and more buttons move
	/// together, and each tween takes 0.3 s.
	/// </summary>
	IEnumerator Animation_E(){
		yield return new WaitForSeconds (0.25f);
		iTween.MoveTo (playButton, iTween.Hash (
			"position", playButtonStopPossiton, 
			"time", 0.3f, 
			"islocal", true, "easetype", iTween.EaseType.easeOutBack
		));
		yield return new WaitForSeconds (0.25f);
		iTween.MoveTo (rateButton, iTween.Hash (
			"position", rateButtonStopPosition, 
			"time", 0.3f, 
			"islocal", true, "easetype", iTween.EaseType.easeOutBack
		));
	
		// There is no wait before this call, so the more button starts in the same frame as the
		// rate button.
		iTween.MoveTo (moreButton, iTween.Hash (
			"position", moreButtonStopPosition, 
			"time", 0.3f, 
			"islocal", true, "easetype", iTween.EaseType.easeOutBack
		));
	}
	#endregion
}
