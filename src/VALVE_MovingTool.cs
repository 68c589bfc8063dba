/*
 * Makes the first child follow the pointer instead of the object itself. On drag begin the child
 * is shown and the grandparent is moved to the last sibling, so it draws above its UI siblings. On
 * drag end the child tweens to returnPostion and is hidden 0.26 s later. Any tag other than
 * "Untagged" enables all three handlers.
 */
using UnityEngine;

public class VALVE_MovingTool : MonoBehaviour
{
    private GameObject moving_tool;
    public Vector3 returnPostion;

    // Use this for initialization
    void Start()
    {
        moving_tool = this.gameObject.transform.GetChild(0).gameObject;
    }

    public void BeginDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            moving_tool.GetComponent<UnityEngine.UI.Image>().enabled = true;
            // Stops the child's return tween and its pending hide, so neither fights a new drag.
            DestroyImmediate(moving_tool.GetComponent<iTween>());
            CancelInvoke();

            this.gameObject.transform.parent.parent.SetAsLastSibling();
        }
    }

    public void Drag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            moving_tool.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        }
    }

    public void EndDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            iTween.MoveTo(moving_tool, iTween.Hash("position", returnPostion, "time", 0.25, "islocal", true));
            // The 0.26 s delay is just longer than the 0.25 s tween, so the child is hidden once
            // it is back.
            Invoke("ChangeImages", 0.26f);
        }
    }

    void ChangeImages()
    {
        moving_tool.GetComponent<UnityEngine.UI.Image>().enabled = false;
    }
}
