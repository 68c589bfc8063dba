using UnityEngine;
using System.Collections;

/// <summary>
/// Heart surgery tool order: the knife first, then the membrane tool for each of its turns. Each
/// step calls EnableTool with the next index when it ends.
/// </summary>
public class HS_Tools : MonoBehaviour {
	public GameObject[] tools;
	public ParticleSystem FinishParticles;

	void Start () {
		EnableTool(0);
	}

	public void EnableTool(int tool_no) {
		StartCoroutine(Enable(tool_no));
	}

	/// <summary>
	/// The tag comes half a second later, as in VALVE_Tools.Enable, so a caller that untags the tool
	/// right after this call does not undo it.
	/// </summary>
	IEnumerator Enable(int tool_no) {
		yield return new WaitForSeconds(.5f);
		tools[tool_no].tag = "MoveToolTag";
		tools[tool_no].GetComponent<TweenScale>().enabled = true;
	}

	public void PlayFinishParticles (GameObject collider, Vector3 offset) {
		FinishParticles.transform.parent = collider.transform;
		FinishParticles.transform.localPosition = offset;

		FinishParticles.Play();
	}

	IEnumerator Pop (GameObject tool) {
		Vector3 tool_scale = tool.transform.localScale;
		iTween.ScaleTo(tool, iTween.Hash("scale", new Vector3(tool_scale.x + .15f, tool_scale.y + .15f, tool_scale.z), "time", .15f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(.15f);
		iTween.ScaleTo(tool, iTween.Hash("scale", tool_scale, "time", .15f, "islocal", true, "easetype", iTween.EaseType.linear));
	}
}
