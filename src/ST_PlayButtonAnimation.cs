/*
 * Runs an endless pulse on this object: scale to 1, then to 1.1, then a world-space spin toward
 * 360 degrees on z, repeating once per second while the coroutine runs.
 */
using UnityEngine;
using System.Collections;

public class ST_PlayButtonAnimation : MonoBehaviour {

	
	void Start () {
		AnimationFunction ();
	}
	

	void Update () {
	
	}
	#region Animation_S
	void AnimationFunction(){
		StartCoroutine ("Animation_E");
	}

	IEnumerator Animation_E(){
		while (true) {
			iTween.ScaleTo (gameObject, iTween.Hash (
				"scale", Vector3.one, 
				"time", 0.25f, 
				"islocal", true,
				"easetype", iTween.EaseType.linear
			));
			yield return new WaitForSeconds (0.25f);
			iTween.ScaleTo (gameObject, iTween.Hash (
				"scale", Vector3.one * 1.1f, 
				"time", 0.25f, 
				"islocal", true, 
				"easetype", iTween.EaseType.linear
			));
			yield return new WaitForSeconds (0.75f);
			// The 2-second rotation outlasts the 1-second loop (0.25 + 0.75 s), so each new
			// RotateTo starts while the previous one is still running.
			iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0, 0, 360), "time", 2f, 
				"islocal", false,"easetype", iTween.EaseType.linear));
		}
	}
	#endregion
}
