/*
 * Brings the side tools onto the screen and activates the tools one at a time, in array order.
 * EnableTool marks the tool at tool_no as draggable. Half a second later, Enable plays the
 * particle and sound on it and advances tool_no, so each call picks the next tool.
 */
using UnityEngine;

public class HB_Manager : MonoBehaviour
{
    public GameObject sideTools;

    public int tool_no;
    public GameObject[] tools;
    public ParticleSystem FinishParticles;
    public ParticleSystem ToolEnableParticle;

    SoundController _sc;

    public GameObject well_done;

    /// <summary>
    /// Shared between EnableTool and Enable across the 0.5 s delay.
    /// </summary>
    GameObject tool;
    // Use this for initialization
    void Start()
    {
        _sc = FindObjectOfType<SoundController>();
    }

    public void EnableTool()
    {
        tools[tool_no].transform.SetAsLastSibling();
        tool = tools[tool_no].transform.GetChild(0).gameObject;
        tool.tag = "MoveToolTag";

        Invoke("Enable", 0.5f);
    }

    public void BringTools()
    {
        for (int i = 0; i < sideTools.transform.childCount; i++)
        {
            iTween.MoveTo(sideTools.transform.GetChild(i).gameObject, iTween.Hash("x", 90, "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        }
    }

    void Enable()
    {
        ToolEnableParticle.transform.parent = tool.transform;
        ToolEnableParticle.transform.localPosition = new Vector3(0, 0, -10);
        ToolEnableParticle.Play();
        _sc.PlayToolBeginSound();
        tool.GetComponent<TweenScale>().enabled = true;
        // Vector4.one converts to opaque white, which clears any tint.
        tool.GetComponent<UnityEngine.UI.Image>().color = Vector4.one;
        tool.transform.parent.parent.SetAsLastSibling();

        tool_no++;
    }

    public void ToolBack(GameObject curr_tool)
    {

    }
}
