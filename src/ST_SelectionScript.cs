using UnityEngine;

/// <summary>
/// Empty behaviour.
/// </summary>
public class ST_SelectionScript : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}
}
