/*
 * Carries out the left and right steps that use the tray tool once it has snapped onto a target.
 * JhilriClick reads the name of the collider the tool sits in and marks that side done. It then
 * tweens the tool and the matching organ object to fixed local positions and starts HS_Jhilri's
 * JhilriBack to send the tool home. The Check method for that pair acts only when both sides are
 * marked: it activates the next pair's collider object and locks the tool by clearing its tag. It
 * also raises HS_Jhilri.turn, except for the last pair, which starts CloseStrecher instead.
 */
using UnityEngine;

public class HS_JhilriAnimation : MonoBehaviour {

	public GameObject tray_jhilri;
	public GameObject jhilri_left;
	public GameObject jhilri_right;
	public GameObject lung_left;
	public GameObject lung_right;

	public GameObject jhilri_coll;
	public GameObject lung_coll;
    public GameObject lungback_coll;
    public GameObject jhilriback_coll;

	/// <summary>
	/// One flag per side per step, set in JhilriClick and never cleared in this class; each Check
	/// method needs both flags of its pair.
	/// </summary>
	private bool lung_r;
	private bool lung_l;
	private bool jhilri_r;
	private bool jhilri_l;

    private bool lungback_r;
    private bool lungback_l;
    private bool jhilriback_r;
    private bool jhilriback_l;

    private GameObject parent;
	private HS_Jhilri _jhilriScript;
	private HS_Handtray _tray;
	private HS_StrecherCollision _strecher;
	private HS_Tools _manager;
	private SoundController _sc;

	void Start()
	{
		_jhilriScript = FindObjectOfType<HS_Jhilri> ();
		_tray = FindObjectOfType<HS_Handtray> ();
		_strecher = FindObjectOfType<HS_StrecherCollision> ();
		_manager = FindObjectOfType<HS_Tools> ();
		_sc = FindObjectOfType<SoundController> ();
	}

	public void JhilriClick()
	{
		// Runs only while this object is tagged. tray_jhilri's parent is the collider that
		// HS_Jhilri's trigger handler moved it into, so its name picks the branch, and any other
		// parent name matches none.
		if (gameObject.tag != "Untagged") {
			parent = tray_jhilri.transform.parent.gameObject;
		    //left
			if (parent.name == "JhilriCollider_left") {
				print ("Remove Left Jhilri");

				jhilri_l = true;
			

				iTween.MoveTo(tray_jhilri,iTween.Hash("position",new Vector3(-210,140,0),"time",.5f,"islocal",true));
				iTween.MoveTo(jhilri_left,iTween.Hash("position",new Vector3(-320,0,0),"time",.5f,"islocal",true));
				// Retagging lets HS_Jhilri's BeginDrag accept the tool again after JhilriBack. It
				// happens before the Check call, so a completed pair can set the tag back to
				// Untagged.
				tray_jhilri.tag = "MoveToolTag";

				_jhilriScript.StartCoroutine ("JhilriBack");
				CheckRemoveJhilri ();
				_manager.PlayFinishParticles (jhilri_coll, new Vector3 (-90, 0, -10));
				_sc.PlayJhilriSound ();
			}
			//right
			if (parent.name == "JhilriCollider_right") {
				print ("Remove Right Jhilri");

				jhilri_r = true;


				iTween.MoveTo(tray_jhilri,iTween.Hash("position",new Vector3(210,140,0),"time",.5f,"islocal",true));
				iTween.MoveTo(jhilri_right,iTween.Hash("position",new Vector3(320,0,0),"time",.5f,"islocal",true));
				tray_jhilri.tag = "MoveToolTag";

				_jhilriScript.StartCoroutine ("JhilriBack");
				CheckRemoveJhilri ();
				_manager.PlayFinishParticles (jhilri_coll, new Vector3 (180, 0, -10));
				_sc.PlayJhilriSound ();
			}

			//lung right
			if (parent.name == "LungCollider_right") {
				print ("Remove Right Lung");
				lung_r = true;


				iTween.MoveTo(tray_jhilri,iTween.Hash("position",new Vector3(145,140,0),"time",.5f,"islocal",true));
				iTween.MoveTo(lung_right,iTween.Hash("position",new Vector3(300,50,0),"time",.5f,"islocal",true));
				tray_jhilri.tag = "MoveToolTag";

				_jhilriScript.StartCoroutine ("JhilriBack");
				CheckRemoveLungs ();
				_manager.PlayFinishParticles (jhilri_coll, new Vector3 (180, 0, -10));
				_sc.PlayJhilriSound ();
			}
			//lung left
			if (parent.name == "LungCollider_left") {
				print ("Remove Left Lung");
				lung_l = true;


				iTween.MoveTo(tray_jhilri,iTween.Hash("position",new Vector3(-145,140,0),"time",.5f,"islocal",true));
				iTween.MoveTo(lung_left,iTween.Hash("position",new Vector3(-300,50,0),"time",.5f,"islocal",true));
				tray_jhilri.tag = "MoveToolTag";

				_jhilriScript.StartCoroutine ("JhilriBack");
				CheckRemoveLungs ();
				_manager.PlayFinishParticles (jhilri_coll, new Vector3 (-100, 0, -10));
				_sc.PlayJhilriSound ();
			}

		    //lung back left
			if (parent.name == "LungBack_left") {
				print ("Bring Left Lung");
				lungback_l = true;


				// On the lung back steps the tool goes to the opposite side (x 190 after
				// LungBack_left), while the organ moves inward from x -300, where its removal left
				// it, to -180.
				iTween.MoveTo(tray_jhilri,iTween.Hash("position",new Vector3(190,140,0),"time",.5f,"islocal",true));
				iTween.MoveTo(lung_left,iTween.Hash("position",new Vector3(-180,50,0),"time",.5f,"islocal",true));
				tray_jhilri.tag = "MoveToolTag";

				_jhilriScript.StartCoroutine ("JhilriBack");
				CheckLungsBack ();
				_manager.PlayFinishParticles (lungback_coll, new Vector3 (-65, -30, -10));
				_sc.PlayJhilriSound ();
			}

            //lung back right
            if(parent.name == "LungBack_right"){
                print ("Bring right Lung");
                lungback_r = true;

                iTween.MoveTo(tray_jhilri,iTween.Hash("position",new Vector3(-190,140,0),"time",.5f,"islocal",true));
                iTween.MoveTo(lung_right,iTween.Hash("position",new Vector3(180,50,0),"time",.5f,"islocal",true));
                tray_jhilri.tag = "MoveToolTag";

                _jhilriScript.StartCoroutine ("JhilriBack");
                CheckLungsBack ();
                _manager.PlayFinishParticles (lungback_coll, new Vector3 (65, -30, -10));
                _sc.PlayJhilriSound ();
            }

            // jhilri back left
            if(parent.name == "JhilriBack_left"){
                print ("Bring Left Jhilri");
                jhilriback_l = true;


                iTween.MoveTo(tray_jhilri,iTween.Hash("position",new Vector3(258,140,0),"time",.5f,"islocal",true));
                iTween.MoveTo(jhilri_left,iTween.Hash("position",new Vector3(-120,50,0),"time",.5f,"islocal",true));
                tray_jhilri.tag = "MoveToolTag";

                _jhilriScript.StartCoroutine ("JhilriBack");
                CheckJhilriBack ();
                _manager.PlayFinishParticles (jhilriback_coll, new Vector3 (-70, 0, -10));
                _sc.PlayJhilriSound ();
            }

            if(parent.name == "JhilriBack_right"){
                print ("Bring right Jhilri");
                jhilriback_r = true;


                iTween.MoveTo(tray_jhilri,iTween.Hash("position",new Vector3(-258,140,0),"time",.5f,"islocal",true));
                iTween.MoveTo(jhilri_right,iTween.Hash("position",new Vector3(120,50,0),"time",.5f,"islocal",true));
                tray_jhilri.tag = "MoveToolTag";

                _jhilriScript.StartCoroutine ("JhilriBack");
                CheckJhilriBack ();
                _manager.PlayFinishParticles (jhilriback_coll, new Vector3 (70, 0, -10));
                _sc.PlayJhilriSound ();
            }
		}
	}

	/// <summary>
	/// Called after each side, and nothing happens until the second one. For example, with left
	/// then right, the first call sees jhilri_r false and returns. The second call activates
	/// lung_coll, passes 6 to the manager's EnableTool and sets turn to 1, which switches BeginDrag
	/// to the lung removal hints.
	/// </summary>
	void CheckRemoveJhilri()
	{
		if (jhilri_l && jhilri_r) {
			lung_coll.SetActive (true);
			_manager.EnableTool (6);
			tray_jhilri.tag = "Untagged";
			_jhilriScript.turn = 1;
		}
	}

	void CheckRemoveLungs()
	{
		if (lung_l && lung_r) {
			print ("Check Remove Lungs");
			lungback_coll.SetActive (true);
            // Character numbers 1, 2 and 3 get the popup; every other value gets tool 7 enabled
            // instead.
            if (MyConstants.CHAR_NO == 1 || MyConstants.CHAR_NO == 2 || MyConstants.CHAR_NO == 3)
            {
                HS_PopupManager.instance.OpenPopup();
            }
            else
            {
                _manager.EnableTool(7);
            }
			tray_jhilri.tag = "Untagged";
			_jhilriScript.turn = 2;
		}
	}

	void CheckLungsBack()
	{
		if (lungback_l && lungback_r) {
			print ("Check Lungs Back");
			// The tray is brought back before the jhilri back colliders appear; turn 3 makes the
			// next drag show the jhilri back hints.
			_tray.BringTrayWithSkeleton ();
			jhilriback_coll.SetActive (true);
			tray_jhilri.tag = "Untagged";
			_jhilriScript.turn = 3;
		}
	}

	void CheckJhilriBack()
	{
		if (jhilriback_l && jhilriback_r) {
			// The final pair sets no new turn; it hands control to HS_StrecherCollision and leaves
			// the tool locked.
			_strecher.StartCoroutine ("CloseStrecher");
			tray_jhilri.tag = "Untagged";
		}
	}
}
