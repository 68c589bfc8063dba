/*
 * Shows the main-menu ad on start. When a button calls LoadScene with a scene name, it runs a
 * timed transition: fade, loading screen, ad, final fade, then the scene load.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;

public class ST_LoadScene : MonoBehaviour {

	public GameObject LoadingScreen;

	void Start () {

		AdsController._ads.SHOW_MAINMENU_AD ();

	}
	

	void Update () {
	
	}

	#region Buttons
	public void LoadScene(string index){
		StartCoroutine (ChangeScene (index));
	}


	#endregion
	/// <summary>
	/// The total wait before loading is 6.7 s (0.7 + 2 + 3 + 1).
	/// </summary>
	IEnumerator ChangeScene (string scene) {
		Fade._Fade.FadeInFadeOut ();
		yield return new WaitForSeconds (.7f);
		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds(2f);

		AdsController._ads.SHOW_LOADING_1_AD ();
		yield return new WaitForSeconds(3f);

		Fade._Fade.FadeIn ();
		yield return new WaitForSeconds (1f);
		SceneManager.LoadScene (scene);
	}
}
