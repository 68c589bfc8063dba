using UnityEngine;

public class HB_PopupInfo : MonoBehaviour {

    /// <summary>
    /// Per-popup collision counts, set in the inspector.
    /// </summary>
    public int sucker_coll;
    public int laser_coll;
    public int dropper_coll;

	// Use this for initialization
	void Start () {
	
	}
}
