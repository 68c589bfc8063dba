using UnityEngine;

/// <summary>
/// Selection screen: the character buttons store the chosen ape.
/// </summary>
public class ST_SelectionScript : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}

	public void SelectCharacter(int charNo){
		MyConstants.CHAR_NO = charNo;
	}
}
