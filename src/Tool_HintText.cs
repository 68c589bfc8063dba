/*
 * Types a hint out character by character over a background that fades in, then plays an animation
 * to hide it. ShowText starts the typing in Update. When the full text is shown, DisableText turns
 * on the Animator. AfterAnimation then lets G1_Manager accept taps again and deactivates the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tool_HintText : MonoBehaviour
{
    Image bg;
    public Text txtString;

    string strOfTxt;
    Animator txtAnim;

    bool textAnimBool = false;

    private float wordsPerSecond = 2f;
    float timeElapsed = 0f;

    // Use this for initialization
    void Start()
    {
        strOfTxt = txtString.text;
        txtString.text = string.Empty;

        bg = GetComponent<Image>();
        txtAnim = GetComponent<Animator>();

        bg.CrossFadeAlpha(0, 0, false);
    }

    private void Update()
    {
        if (textAnimBool)
        {
            // With wordsPerSecond at 2, this reveals about 16 characters per second.
            timeElapsed += Time.deltaTime * 8;
            txtString.text = GetWords(strOfTxt, timeElapsed * wordsPerSecond);
        }
    }

    public void ShowText()
    {
        bg.enabled = true;
        bg.CrossFadeAlpha(1, 0.5f, false);
        txtString.enabled = true;

        textAnimBool = true;
    }

    public void DisableText()
    {
        txtAnim.enabled = true;
    }

    public void AfterAnimation()
    {
        G1_Manager.instance.canTap = true;
        txtAnim.enabled = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Despite its name, it counts characters. With wordCount 3.5, the counter reaches -0.5 at
    /// index 3, which gives the first 3 characters.
    /// </summary>
    private string GetWords(string text, float wordCount)
    {
        float counter = wordCount;
        for (int i = 0; i < text.Length; i++)
        {
            counter -= 1;
            if (counter <= 0)
            {
                return text.Substring(0, i);
            }

            if(i == text.Length - 1)
            {
                textAnimBool = false;

                Invoke("DisableText", 0.8f);
            }
        }

        return text;
    }
}
