/*
 * Runs the tool sequence of the valve step. Start waits 1.5 s, then BringTools slides the left and
 * right tool panels in and enables tool 0; other components call EnableTool with the next index as
 * each step ends. Enabling tags a tool Move so its drag handlers accept input, draws it on top
 * and, after 0.5 s, attaches the shared particle effect and starts a pulsing scale. It also
 * toggles hints, plays finish particles and hands off to the popup manager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class VALVE_Tools : MonoBehaviour {
	public GameObject[] tools;
	public ParticleSystem FinishParticles;
	public ParticleSystem ToolEnableParticle;
	public GameObject[] hints;

	HS_PopupManager _popupManager;

	public GameObject leftTools;
	public GameObject rightTools;

	GameObject tool;

	// Use this for initialization
	void Start () {
		_popupManager = FindObjectOfType<HS_PopupManager>();

		Invoke("BringTools", 1.5f);
	}

	public void BringTools() {
		iTween.MoveTo(leftTools, iTween.Hash("position", new Vector3(-500, leftTools.transform.localPosition.y, 0), "time", .3f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(rightTools, iTween.Hash("position", new Vector3(500, rightTools.transform.localPosition.y, 0), "time", .3f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		EnableTool(0);
	}

	public void EnableTool(int tool_no) {
		// As last sibling, the tool draws above its siblings in the UI; the parent is moved the
		// same way later so the whole group is on top.
		tools[tool_no].transform.SetAsLastSibling();
		tool = tools[tool_no];
		tool.tag = "Move";
		
		StartCoroutine (Enable (tool_no));
	}

	/// <summary>
	/// Reads the field tool rather than tool_no, so a second EnableTool within 0.5 s makes both
	/// coroutines act on the newer tool. The single ToolEnableParticle is reparented each time and
	/// follows only the latest tool.
	/// </summary>
	IEnumerator Enable(int tool_no) {
		yield return new WaitForSeconds(.5f);

		ToolEnableParticle.transform.parent = tool.transform;
		ToolEnableParticle.transform.localPosition = new Vector3(0, 0, -10);
		ToolEnableParticle.Play();

		Vector3 scale = tool.transform.localScale;
		// Example: a local scale of 1 pulses between 1 and 1.1 every 0.15 s until the iTween is
		// removed. All three axes use scale.x, so a non-uniform scale becomes uniform.
		iTween.ScaleTo(tool, iTween.Hash("scale", new Vector3(scale.x + .1f, scale.x + .1f, scale.x + .1f), "time", .15f, "islocal", true, "looptype", iTween.LoopType.pingPong));
		tool.transform.parent.SetAsLastSibling();
		// Vector4.one converts to opaque white and clears any tint.
		tool.GetComponent<Image>().color = Vector4.one;

	}

	public void PlayFinishParticles (GameObject collider) {
		// Reparenting first means a zero local position puts the particles on the collider.
		FinishParticles.transform.parent = collider.transform;
		FinishParticles.transform.localPosition = Vector3.zero;

		FinishParticles.Play();
	}

	/// <summary>
	/// Scales up by 0.15 on x and y and 0.2 on z over 0.15 s, then back to the captured scale.
	/// </summary>
	IEnumerator Pop (GameObject tool) {
		Vector3 tool_scale = tool.transform.localScale;
		print ("ToolScale" + tool_scale);
		iTween.ScaleTo(tool, iTween.Hash("scale", new Vector3(tool_scale.x + .15f, tool_scale.y + .15f, tool_scale.z + .2f), "time", .15f, "islocal", true, "easetype", iTween.EaseType.linear));	
		yield return new WaitForSeconds(.15f);
		iTween.ScaleTo(tool, iTween.Hash("scale", tool_scale, "time", .15f, "islocal", true, "easetype", iTween.EaseType.linear));		
	}

	public void ShowHint (int i) {
		hints[i].SetActive(true);
	}

	public void DisbaleHint (int i) {
		hints[i].SetActive(false);
	}

	public void ChangeScene () {
		// Starts the coroutine by name on the popup manager, so its lifetime is tied to that
		// component rather than this one.
		_popupManager.StartCoroutine("CloseHeartAorta");
	}
}
