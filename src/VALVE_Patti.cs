/*
 * Lets the player drag a replacement piece named bottomNewPipe onto damagedValve. On contact the
 * piece is locked, moved under emptyValve and tweened into a fixed local pose. Both attachedClips
 * are hidden and tool 5 is enabled on the manager. While dragging, the tray image is hidden and
 * the child moving_tool is shown. After a drop elsewhere the piece tweens back, and ChangeImages
 * swaps the two images back 0.26 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class VALVE_Patti : MonoBehaviour
{
    public Vector3 returnPosition;

    private Image tray_img;
    private GameObject moving_tool, bottom_tray;
    public GameObject emptyValve;
    private GameObject valve_Collider;
    /// <summary>
    /// Needs at least two entries, and both are hidden once the piece is placed.
    /// </summary>
    public GameObject[] attachedClips;
    private VALVE_Tools _manager;
    private SoundController _sc;
    private bool canMove;

    void Start()
    {
        tray_img = gameObject.GetComponent<Image>();
        moving_tool = this.gameObject.transform.GetChild(0).gameObject;
        bottom_tray = gameObject.transform.parent.gameObject;
        _manager = FindObjectOfType<VALVE_Tools>();
        _sc = FindObjectOfType<SoundController>();
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == "damagedValve" && gameObject.name == "bottomNewPipe")
        {
            // Its own collider and the child's collider are both disabled, so the piece can't
            // trigger again. Untagging it ends all dragging.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            moving_tool.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.tag = "Untagged";

            // The piece goes under emptyValve, not under the valve it hit, so the local target
            // (3.1, 1.6) and the z rotation of 357 are measured in emptyValve's space.
            this.gameObject.transform.parent = emptyValve.transform;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(3.1f , 1.6f, 0f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(this.gameObject, iTween.Hash("z", 357f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));

            valve_Collider = collider.gameObject;
            _manager.DisbaleHint(0);
            _manager.EnableTool(5);

            attachedClips[0].GetComponent<Image>().enabled = false;
            attachedClips[1].GetComponent<Image>().enabled = false;

            _sc.PlayCollisionSound();
        }
    }

    public void BeginDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            // The tray image and moving_tool swap visibility while dragging; ChangeImages reverses
            // the swap.
            tray_img.enabled = false;
            moving_tool.SetActive(true);
            canMove = true;
            _manager.ShowHint(0);
            DestroyImmediate(GetComponent<iTween>());
        }
    }

    public void Drag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            if (canMove)
            {
                this.gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
            }
        }
    }

    public void EndDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
            Invoke("ChangeImages", 0.26f);
            _manager.DisbaleHint(0);
        }
    }

    void ChangeImages()
    {
        tray_img.enabled = true;
        moving_tool.SetActive(false);
    }
}
