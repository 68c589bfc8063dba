using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Full-screen image that fades the scene out and in.
/// </summary>
public class Fade : MonoBehaviour
{
	public static Fade _Fade;
	Image fadeImage;

	void Awake()
	{
		_Fade = this;
		fadeImage = GetComponent<Image>();
		fadeImage.CrossFadeAlpha(0, 0, false);
	}

	/// <summary>
	/// Dark within 0.35 s and clear again by 0.7 s.
	/// </summary>
	public void FadeInFadeOut()
	{
		StartCoroutine(FadeInFadeOut_E());
	}

	IEnumerator FadeInFadeOut_E()
	{
		fadeImage.CrossFadeAlpha(1, 0.35f, false);
		yield return new WaitForSeconds(0.35f);
		fadeImage.CrossFadeAlpha(0, 0.35f, false);
	}

	public void FadeIn()
	{
		fadeImage.CrossFadeAlpha(1, 1f, false);
	}
}
