/*
 * Drives a dropper tool that the player drags onto two targets. Dragging lifts it out of its tray.
 * Touching a target tagged DropperColliderTag docks it there, and a press then plays a
 * falling-drop animation and sends it back to the tray. The tags on this object and on its moving
 * child hold the state: Untagged blocks dragging or pressing. After the second target, the tool
 * goes back to HB_Manager and the artery popup closes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HB_Dropper : MonoBehaviour
{
    GameObject bottom_tray;
    Image tray_img;
    GameObject moving_tool;

    public Vector3 returnPosition;

    HB_Manager _toolsManager;
    GameObject dropper_pressed;
    GameObject drop;

    /// <summary>
    /// Counts the targets reached. The value 2 ends the task in DropperBack and stops the pulse in
    /// ChangeImages.
    /// </summary>
    int collision_no;

    HB_Artery _artery;

    public GameObject[] dropper_hints;
    SoundController _sc;

    Image this_collider;
    // Use this for initialization
    void Start()
    {
        tray_img = gameObject.GetComponent<Image>();
        moving_tool = gameObject.transform.GetChild(0).gameObject;
        bottom_tray = gameObject.transform.parent.gameObject;

        _toolsManager = FindObjectOfType<HB_Manager>();

        dropper_pressed = moving_tool.transform.GetChild(0).gameObject;
        drop = moving_tool.transform.GetChild(1).gameObject;

        _artery = FindObjectOfType<HB_Artery>();

        _sc = FindObjectOfType<SoundController>();
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // Untagging makes the drag handlers ignore input, and disabling the target's collider
        // keeps the same target from being counted twice.
        if (collider.tag == "DropperColliderTag")
        {
            gameObject.tag = "Untagged";

            collider.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.transform.parent = collider.transform;
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-15, 200, 0), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
            // Arms DropperPress, which accepts one press per docking because it untags this again.
            moving_tool.tag = "MoveToolTag";

            this_collider = collider.GetComponent<Image>();

            collision_no++;

            collider.transform.GetChild(0).GetComponent<Image>().enabled = false;
        }
    }

    public void DropperPress()
    {
        if (moving_tool.tag != "Untagged")
        {
            moving_tool.tag = "Untagged";
            StartCoroutine(DropperAnimation());
            _sc.PlayCollisionSound();

        }
    }

    public void DropperUnpress()
    {
        dropper_pressed.GetComponent<Image>().enabled = false;
        moving_tool.GetComponent<Image>().enabled = true;
    }

    /// <summary>
    /// The drop grows for 0.2 s, falls to local y -185, and then the drop and the target image fade
    /// over 0.5 s. DropperBack runs about 0.61 s after the press.
    /// </summary>
    IEnumerator DropperAnimation()
    {
        iTween.ScaleTo(drop, iTween.Hash("scale", Vector3.one, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);

        iTween.MoveTo(drop, iTween.Hash("y", -185, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.21f);

        drop.GetComponent<Image>().CrossFadeAlpha(0, 0.5f, false);
        yield return new WaitForSeconds(0.2f);

        this_collider.CrossFadeAlpha(0, 0.5f, false);

        DropperBack();
    }

    void DropperBack()
    {
        _sc.particlesEffect();

        gameObject.transform.parent = bottom_tray.transform;
        iTween.MoveTo(gameObject, iTween.Hash("position", Vector3.zero, "time", 0.25f, "islocal", true));

        Invoke("ChangeImages", 0.25f);

        // Puts the drop back to its hidden starting scale, position and full alpha, so the next
        // press animates from the same state.
        drop.transform.localScale = Vector3.zero;
        drop.transform.localPosition = new Vector3(15,-90,0);

        drop.GetComponent<Image>().CrossFadeAlpha(1, 0, false);

        if (collision_no == 2)
        {
            _toolsManager.ToolBack(gameObject);
            _artery.Invoke("PopupBack", 0.5f);
        }
        else
        {
            gameObject.tag = "MoveToolTag";
        }
    }

    public void BeginDrag()
    {
        if (gameObject.tag != "Untagged")
        {
            gameObject.GetComponent<TweenScale>().enabled = false;
            tray_img.enabled = false;
            moving_tool.SetActive(true);
            gameObject.GetComponent<TweenScale>().enabled = false;
            gameObject.transform.localScale = Vector3.one;
            // Assumes dropper_hints has at least two entries.
            for (int i =0; i <2;i++)
            {
                dropper_hints[i].SetActive(true);
            }
        }
    }

    public void Drag()
    {
        if (gameObject.tag != "Untagged")
        {
            gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        }
    }

    public void EndDrag()
    {
        if (gameObject.tag != "Untagged")
        {
            gameObject.GetComponent<TweenScale>().enabled = true;

            // Runs only while the tool is still tagged, which means it was released without
            // touching a target. The tool glides back to returnPosition, and the tray image
            // returns after 0.21 s.
            iTween.MoveTo(gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
            Invoke("ChangeImages", 0.21f);
            for (int i = 0; i < 2; i++)
            {
                dropper_hints[i].SetActive(false);
            }
        }
    }

    void ChangeImages()
    {
        tray_img.enabled = true;
        moving_tool.SetActive(false);
        // Once both targets are done, the tool stays still instead of pulsing again.
        if (collision_no != 2)
        {
            gameObject.GetComponent<TweenScale>().enabled = true;
        }
    }
}
