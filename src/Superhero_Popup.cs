/*
 * Awake publishes the instance so a level script can set sceneChange and then call ShowPopup,
 * which fills the text and shows the popup; ChangeScene later loads that scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// End-of-level popup; its button loads sceneChange.
/// </summary>
public class Superhero_Popup : MonoBehaviour
{
	public static Superhero_Popup instance;
	public string sceneChange;
	public GameObject popup;
	public Text popupText;

	void Awake()
	{
		instance = this;
	}

	public void ShowPopup(string text)
	{
		popupText.text = text;
		popup.SetActive(true);
	}

	public void ChangeScene()
	{
		SceneManager.LoadScene(sceneChange);
	}
}
