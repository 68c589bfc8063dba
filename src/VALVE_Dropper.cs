/*
 * Lets the player drag a dropper onto damagedValve. On contact the dropper snaps into a tilted
 * pose under the valve and can no longer be dragged. A single PointerDown then shows and animates
 * a drop under the given image. After 0.8 s the drop is hidden and the dropper turns upright.
 * DropperMoveBack then returns the dropper to its tray, hides it and calls _manager.ChangeScene,
 * about 1.56 s after the press. While dragging, the parent tray shows the sprite at
 * dropperTrayImgLoc1. After a drop elsewhere it switches to dropperTrayImgLoc2 and the tray's
 * TweenScale starts again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class VALVE_Dropper : MonoBehaviour
{
    public Vector3 returnPosition;

    private Image tray_img;
    private GameObject bottom_tray;
    public string dropperTrayImgLoc1, dropperTrayImgLoc2;
    private GameObject valve_Collider;
    public GameObject[] stitchHints;
    private VALVE_Tools _manager;
    private SoundController _sc;
    /// <summary>
    /// isReady is set only by contact with the valve, so pointer presses do nothing before that;
    /// isPressed makes the drop sequence run once.
    /// </summary>
    private bool isPressed, isReady, canMove;

    void Start()
    {
        tray_img = gameObject.GetComponent<Image>();
        bottom_tray = gameObject.transform.parent.gameObject;
        _manager = FindObjectOfType<VALVE_Tools>();
        _sc = FindObjectOfType<SoundController>();
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == "damagedValve" && gameObject.name == "dropper")
        {
            isReady = true;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // Both the dropper and its tray are untagged, so later drag calls on either are
            // ignored.
            this.gameObject.tag = "Untagged";
            this.gameObject.transform.parent.tag = "Untagged";
            iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(110f, 200f, 0f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(this.gameObject, iTween.Hash("z", 286, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
            // The dropper stays a child of the valve until DropperMoveBack puts it back under
            // bottom_tray.
            gameObject.transform.SetParent(collider.transform);
            _manager.DisbaleHint(0);
        }
    }

    public void PointerDown(GameObject image)
    {
        if(isReady)
        {
            if(!isPressed)
            {
                isPressed = true;
                // The image passed in must have a first child that carries both an Image and a
                // TweenPosition.
                image.transform.GetChild(0).GetComponent<Image>().enabled = true;
                image.transform.GetChild(0).GetComponent<TweenPosition>().enabled = true;
                StartCoroutine(HideDrop(image));
            }
        }
    }

    IEnumerator HideDrop(GameObject image)
    {
        yield return new WaitForSeconds(0.8f);
        image.transform.GetChild(0).GetComponent<Image>().enabled = false;
        iTween.RotateTo(this.gameObject, iTween.Hash("z", 0, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
        StartCoroutine(DropperMoveBack());
    }

    IEnumerator DropperMoveBack()
    {
        _sc.particlesEffect();
        yield return new WaitForSeconds(0.5f);
        // The dropper is put back under the tray first, so returnPosition is read as a local
        // position in the tray's space.
        this.gameObject.transform.SetParent(bottom_tray.transform);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
        // The 0.26 s wait outlasts the 0.25 s tween, so the dropper is hidden and the scene
        // changes only after it has reached its spot.
        yield return new WaitForSeconds(0.26f);
        GetComponent<Image>().enabled = false;
        _manager.ChangeScene();
    }

    public void BeginDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            canMove = true;
            tray_img.enabled = true;
            // The tray's sprite is swapped for the dragging look, and its pulsing scale tween is
            // paused until EndDrag.
            this.gameObject.transform.parent.GetComponent<Image>().sprite = Resources.Load<Sprite>(dropperTrayImgLoc1);
            this.gameObject.transform.parent.GetComponent<TweenScale>().enabled = false;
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
            iTween.MoveTo(this.gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true, "easetype", iTween.EaseType.linear));
            // The tray sprite changes after the 0.25 s return tween has finished.
            Invoke("ChangeImages", 0.26f);
            this.gameObject.transform.parent.GetComponent<TweenScale>().enabled = true;
            _manager.DisbaleHint(0);
        }
    }

    void ChangeImages()
    {
        this.gameObject.transform.parent.GetComponent<Image>().sprite = Resources.Load<Sprite>(dropperTrayImgLoc2);
    }
}
