/*
 * Lets the player drag a clip onto the object named damagedValve, and it must be dropped there
 * twice. The first hit hides the clip, shows attachedClips[0], and brings the clip back after half
 * a second. The second hit shows attachedClips[1], untags the clip so the drag handlers ignore it,
 * and calls EnableTool(2) on the shared VALVE_Tools manager. A drop anywhere else tweens the clip
 * back to returnPosition.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class VALVE_Clip : MonoBehaviour
{
    public Vector3 returnPosition;

    private Image tray_img;
    private GameObject moving_tool, bottom_tray;
    private GameObject clip_Collider;
    /// <summary>
    /// Needs at least two entries: index 0 is shown on the first placement and index 1 on the
    /// second.
    /// </summary>
    public GameObject[] attachedClips;
    private SoundController _sc;
    private bool isFirstTime;
    private VALVE_Tools _manager;
    private bool canMove;

    void Start()
    {
        tray_img = gameObject.GetComponent<Image>();
        bottom_tray = gameObject.transform.parent.gameObject;
        _manager = FindObjectOfType<VALVE_Tools>();
        _sc = FindObjectOfType<SoundController>();
    }

    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == "damagedValve" && gameObject.name == "bottomClip")
        {
            // Hiding the image and disabling the collider stop the clip from triggering again
            // until EnableClip turns both back on 0.5 s later.
            gameObject.GetComponent<Image>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

            if (!isFirstTime)
            {
                isFirstTime = true;
                attachedClips[0].GetComponent<Image>().enabled = true;
                StartCoroutine(EnableClip());
            }
            else
            {
                // Every drag handler checks for the "Untagged" tag, so from here on the clip can't
                // be dragged.
                gameObject.tag = "Untagged";
                attachedClips[1].GetComponent<Image>().enabled = true;

                _manager.EnableTool(2);
            }

            clip_Collider = collider.gameObject;
            _manager.DisbaleHint(0);
            SoundController._SC.PlayCollisionSound();
        }
    }


    IEnumerator EnableClip()
    {
        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<Image>().enabled = true;
        this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }

    public void BeginDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            canMove = true;
            _manager.ShowHint(0);
            // Removes any return tween still running, so it can't pull the clip away from the
            // pointer.
            DestroyImmediate(GetComponent<iTween>());
        }
    }

    public void Drag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            if (canMove)
            {
                // The pointer's screen position, given a depth of 10, is projected into world
                // space through the main camera.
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
    }
}
