using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the surgery's repair popup once the lungs are off; closing it hands the membrane tool out
/// again to bring the lungs back.
/// </summary>
public class HS_PopupManager : MonoBehaviour {
	public static HS_PopupManager instance;
	public GameObject popup;

	HS_Tools _manager;

	void Awake () {
		instance = this;
	}

	void Start () {
		_manager = FindObjectOfType<HS_Tools>();
	}

	public void OpenPopup () {
		popup.SetActive(true);
	}

	/// <summary>
	/// Invoked by name from ANG_rod.
	/// </summary>
	void CloseAngina () {
		popup.SetActive(false);
		_manager.EnableTool(7);
	}

	/// <summary>
	/// Started by name from HB_Artery once its popup slides away.
	/// </summary>
	IEnumerator CloseHeartRepair () {
		yield return new WaitForSeconds(.5f);
		CloseAngina();
	}

	/// <summary>
	/// Started by name from VALVE_Tools.ChangeScene; closes as the bypass popup does.
	/// </summary>
	IEnumerator CloseHeartAorta () {
		return CloseHeartRepair();
	}
}
