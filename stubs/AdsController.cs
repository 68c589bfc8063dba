// Stand-in for AdsController, the game's ad service: each placement writes one line naming it and
// shows no ad.
using UnityEngine;

public class AdsController : MonoBehaviour
{
	public static AdsController _ads;

	void Awake()
	{
		_ads = this;
	}

	public void SHOW_MAINMENU_AD() { Request("main menu"); }
	public void SHOW_LOADING_1_AD() { Request("loading"); }
	public void SHOW_ON_PAUSE_AD() { Request("pause"); }
	public void SHOW_ON_EXIT() { Request("exit"); }
	public void SHOW_ON_FAIL() { Request("fail"); }
	public void SHOW_ON_SUCCESS() { Request("success"); }

	void Request(string placement)
	{
		Debug.Log("Ad requested: " + placement + " (no ad shown)");
	}
}
