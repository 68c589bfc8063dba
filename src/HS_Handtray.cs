using UnityEngine;

/// <summary>
/// Tray that slides in with the skeleton once both lungs are back.
/// </summary>
public class HS_Handtray : MonoBehaviour {

	/// <summary>
	/// Also hands the membrane tool out for its last turn, putting the membranes back.
	/// </summary>
	public void BringTrayWithSkeleton () {
		iTween.MoveTo(gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		FindObjectOfType<HS_Tools>().EnableTool(8);
	}
}
