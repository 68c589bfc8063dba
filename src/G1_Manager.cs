/*
 * Runs the toolbox and walks the tools array in order, one tool at a time. TapToolBox toggles the
 * box open and closed, and the first opening calls EnableTool. Each collision script calls
 * EnableTool again once its tool is finished. EnableTool activates the next tool, scores the
 * finished one and, after the last tool, calls GameplayEnd, which picks the next scene from
 * MyConstants.CHAR_NO.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class G1_Manager : MonoBehaviour 
{
	bool isToolBoxOpen = false;
	public Transform toolBox;
	public Animation toolAnim;

	bool openForFirstTime = false;

	public int toolNo = 0;
	public GameObject[] tools;
	public GameObject GameplayEndParticles;

	public static G1_Manager instance;

	public bool canTap = false;
	void Start () 
	{
		SoundController._SC.PlayMainMenuMusic ();
		EnableToolBox();

	}

	/// <summary>
	/// The instance is assigned in Awake so that other scripts' Start and trigger code can reach
	/// it.
	/// </summary>
	void Awake () 
	{
		instance = this;
	}

	public void TapToolBox()
	{
		// Each accepted tap clears canTap, and only EnableToolBox sets it back to true.
		if(canTap)
		{
			transform.GetChild(0).gameObject.SetActive(true);
			canTap = false;
			SoundController._SC.PlayToolBox ();
			// Pulses to 1.2, then settles to (1, 1.1, 1.1) after the first 0.2 s tween.
			iTween.ScaleTo(toolBox.gameObject,iTween.Hash("scale",new Vector3(1.2f,1.2f,1.2f),"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(toolBox.gameObject,iTween.Hash("scale",new Vector3(1.0f,1.1f,1.1f),"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear,"delay",0.2f));
			if(!isToolBoxOpen)
			{
				toolAnim.Play("openToolBox");
				isToolBoxOpen = true;
				if(!openForFirstTime)
				{
					openForFirstTime =  true;
					Invoke("EnableTool",0.5f);
				}
			}
			else
			{
				toolAnim.Play("closeToolBox");
				isToolBoxOpen = false;
				Invoke ("CloseToolBox",0.5f);
			}
		}

	}

	void CloseToolBox()
	{
		transform.GetChild(0).gameObject.SetActive(false);
	}

	public void EnableToolBox()
	{
		canTap = true;

	}

	public void EnableTool()
	{
		// toolNo is incremented before use, so tools[0] is never activated. With 4 tools, calls at
		// toolNo 0, 1 and 2 activate tools 1 to 3, and the call at 3 scores tool 3 and ends the
		// game.
		int finishedTool = toolNo;
		if(toolNo != tools.Length-1)
		{
			toolNo++;
			tools[toolNo].tag = "MoveTool";
			tools[toolNo].GetComponent<Image>().color = Vector4.one;
			iTween.ScaleTo(tools[toolNo],iTween.Hash ("scale", new Vector3(1.1f,1.1f,1.1f), "time", 0.15f,"islocal",true, "looptype", iTween.LoopType.pingPong));

			tools[toolNo].transform.parent.GetChild(0).gameObject.SetActive(true);
			tools[toolNo].transform.parent.GetChild(0).GetComponent<Tool_HintText>().Invoke("ShowText",0.5f);
			// Sizes the progress bar to the new tool's required count.
			ToolBar.instance.StartBar(tools[toolNo].GetComponent<MoveTool>().totalCollisions);
			canTap = false;
		}
		else
		{
			Invoke("GameplayEnd",1);
		}

		// Every call after the first scores the tool that has just finished: the bar resets, its
		// star pops in and XP is added.
		if(finishedTool != 0)
		{
			ToolBar.instance.Invoke("ResetBar",0.8f);
			iTween.ScaleTo(tools[finishedTool].transform.parent.Find("star").gameObject,iTween.Hash ("scale", Vector3.one, "time", 0.5f,"islocal",true, "easetype", iTween.EaseType.easeOutBack,"delay",1));
			XP.instance.IncreaseXP();
		}
	}

	public void GameplayEnd()
	{
		Debug.Log ("Gameplay End");
		AdsController._ads.SHOW_ON_SUCCESS();
		TopBar.instance.runTimer =false;
		toolAnim.Play("closeToolBox");
		Invoke ("CloseToolBox",0.5f);
		SoundController._SC.PlayGoodJobSound ();
		// A CHAR_NO outside 1 to 3 leaves sceneChange unchanged.
		if(MyConstants.CHAR_NO==1)
		{
			Superhero_Popup.instance.sceneChange = "HeartSurgery_Ape1";
		}
		if(MyConstants.CHAR_NO==2)
			Superhero_Popup.instance.sceneChange = "HeartSurgery_Ape2";
		if(MyConstants.CHAR_NO==3)
			Superhero_Popup.instance.sceneChange = "HeartSurgery_Ape3";
		Superhero_Popup.instance.ShowPopup("WELL DONE!\n\nYou've done a great job");
	}

	public void Back()
	{
		SceneManager.LoadScene("SelectionScreen");
	}
}
