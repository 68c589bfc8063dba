/*
 * Button handlers that each open a fixed external address with Application.OpenURL and do nothing
 * else.
 */
using UnityEngine;

public class ST_MainMenuManager : MonoBehaviour {

	void Start () {
	}
	

	void Update () {
	
	}

	#region Button_Functions
	public void MoreGames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Kids+Studio");
	}
	public void RateUs(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplekids.stone.ice.age.doctor");
	}

	public void PrivacyPolicy() {
		Application.OpenURL("http://examplekids.example/privacy.html");
	}
	#endregion
}
