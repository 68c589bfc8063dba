/*
 * Opens a repair popup when an artery is tapped, and closes it later. TapArtery slides the chosen
 * popup in, and half a second later HB_Manager brings in the side tools and enables the next tool.
 * HB_Dropper calls PopupBack by name after its second drop.
 */
using UnityEngine;

public class HB_Artery : MonoBehaviour {

    public GameObject[] popups;
    public GameObject[] hints;

    HB_Manager _toolManager;
    HS_PopupManager _popupManager;
    SoundController _sc;

    /// <summary>
    /// Set by TapArtery and read by PopupBack, so PopupBack closes whichever popup was tapped last.
    /// </summary>
    GameObject popup;

    // Use this for initialization
    void Start()
    {
        _toolManager = FindObjectOfType<HB_Manager>();
        _popupManager = FindObjectOfType<HS_PopupManager>();
        _sc = FindObjectOfType<SoundController>();
    }

    public void TapArtery(int index)
    {
        popup = popups[index];
        hints[index].SetActive(false);

        iTween.MoveTo(popup, iTween.Hash("x", 0, "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear));

        _toolManager.Invoke("BringTools", 0.5f);
        _toolManager.Invoke("EnableTool", 0.5f);

        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        _sc.PlayPopupWooshSound();
    }

    void PopupBack()
    {
        iTween.MoveTo(popup, iTween.Hash("position", new Vector3(0, 1000, 0), "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
        _popupManager.StartCoroutine("CloseHeartRepair");
        _sc.PlayPopupWooshSound();
    }
}
