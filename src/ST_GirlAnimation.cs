/*
 * On start, moves this object linearly in local space toward girlEndingPosition and back,
 * endlessly, taking timeToAnimate seconds per leg.
 */
using UnityEngine;
using System.Collections;

public class ST_GirlAnimation:MonoBehaviour{

	public Vector3 girlEndingPosition;
	public float timeToAnimate;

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
		// The pingPong loop type makes iTween reverse at each end, so the coroutine launches the
		// tween once and finishes on the next frame.
		iTween.MoveTo (gameObject, iTween.Hash (
			"position", girlEndingPosition, 
			"time", timeToAnimate, 
			"islocal", true, "easetype", iTween.EaseType.linear,
			"looptype","pingPong"
		));

		yield return null;
	}
	#endregion


}
