/*
 * Singleton progress bar that divides into equal steps, one per collision, and animates the fill
 * and an arrow up to a given step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ToolBar : MonoBehaviour
{
    public Image bar;
    public GameObject arrow;
    public Animation barAnim;

    float fillAmt;
    float fillTo;
    float arrowStartPos;

    public static ToolBar instance;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        arrowStartPos = arrow.transform.localPosition.y;
    }

    public void StartBar(int totalCollisions)
    {
        print(totalCollisions);
        fillAmt = 1.0f / totalCollisions;
        print(fillAmt);
    }

    public void FillBar(int collisionNo)
    {
        fillTo = fillAmt * collisionNo;
        StartCoroutine(FillBar_E());
    }

    IEnumerator FillBar_E()
    {
        // The arrow moves linearly from arrowStartPos toward its mirror, -arrowStartPos, which it
        // reaches when fillTo is 1. Its travel time equals the fill loop's duration:
        // floor(fillAmt/0.01) steps of 0.05 s each.
        iTween.MoveTo(arrow, iTween.Hash("y", arrowStartPos -( fillTo * (arrowStartPos *2)), "time", Mathf.FloorToInt(fillAmt/0.01f) * 0.05f, "islocal", true, "easetype", iTween.EaseType.linear));
        for (int i=0; i< Mathf.FloorToInt(fillAmt / 0.01f); i++){
            bar.fillAmount += 0.01f;
            yield return new WaitForSeconds(0.05f);
        }

        // Snaps the fill up to the target if the 0.01 steps fell short.
        if(bar.fillAmount < fillTo)
            bar.fillAmount = fillTo;
    }
    public void ResetBar()
    {
        barAnim.Play("ResetBar");
    }

    void DisableAnimatior()
    {
        barAnim.enabled = false;
    }
}
