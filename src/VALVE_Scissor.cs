/*
 * A scissor tool that cuts twice. Each drop on damagedValve untags the scissor, puts it under the
 * valve and tweens it into a pose. isFirstTime picks the pose: the first cut is at (100, 45)
 * turned to 66, the second at (-75, -15) turned to 229. ScissorAnimation runs the blade rotations
 * for 1.0 s and turns the scissor back. MoveBackScissorTemp or MoveBackScissor then plays
 * particles and returns it to the tray. After the first cut, ChangeImages sets the tag to "Move"
 * and turns the collider back on so it can be dragged again. After the second cut it stays
 * untagged and tool 3 is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class VALVE_Scissor : MonoBehaviour
{
    public Vector3 returnPosition;

    private Image tray_img;
    private GameObject moving_tool, bottom_tray;
    private GameObject scissor_Collider;
    private bool hasCollided, BarLoaded;
    private VALVE_Tools _manager;
    /// <summary>
    /// Stays false until the first cut has started, and it picks between the two cut poses and
    /// return paths.
    /// </summary>
    private bool isFirstTime;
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

    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == "damagedValve" && gameObject.name == "bottomScissor")
        {
            // Untagging at once makes drag input ignored while the cut animation plays.
            gameObject.tag = "Untagged";
            this.gameObject.transform.parent = collider.transform;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

            if (!isFirstTime)
            {
                isFirstTime = true;
                iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(100f, 45f, 0f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
                iTween.RotateTo(this.gameObject, iTween.Hash("z", 66, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
                StartCoroutine(ScissorAnimation(1));
            }
            else
            {
                iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(-75f, -15f, 0f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
                iTween.RotateTo(this.gameObject, iTween.Hash("z", 229f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
                StartCoroutine(ScissorAnimation(2));
            }

            scissor_Collider = collider.gameObject;
            _manager.DisbaleHint(0);

            _sc.PlayCollisionSound();
        }
    }

    IEnumerator ScissorAnimation(int cutNo)
    {
        yield return new WaitForSeconds(0.5f);
        // moving_tool's first two children are the blades, and each needs a TweenRotation.
        moving_tool.transform.GetChild(0).GetComponent<TweenRotation>().enabled = true;
        moving_tool.transform.GetChild(1).GetComponent<TweenRotation>().enabled = true;
        SoundController._SC.PlayScissorCuttingSound();

        // The waits of 0.3, 0.3, 0.3 and 0.1 add up to 1.0 s of blade motion. From contact to the
        // tray return finishing is about 0.5 + 1.0 + 0.5 + 0.31 = 2.31 s.
        yield return new WaitForSeconds(0.3f);

        yield return new WaitForSeconds(0.3f);

        yield return new WaitForSeconds(0.3f);

        yield return new WaitForSeconds(0.1f);
        moving_tool.transform.GetChild(0).GetComponent<TweenRotation>().enabled = false;
        moving_tool.transform.GetChild(1).GetComponent<TweenRotation>().enabled = false;
        iTween.RotateTo(this.gameObject, iTween.Hash("z", 0, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));

        if (cutNo == 1)
        {
            StartCoroutine(MoveBackScissorTemp(cutNo));
        }
        else
        {
            StartCoroutine(MoveBackScissor());         
        }
    }

    IEnumerator MoveBackScissorTemp(int cutNo)
    {
        yield return new WaitForSeconds(0.5f);
        _sc.particlesEffect();
        _manager.PlayFinishParticles(scissor_Collider);
        // The scissor is put back under the tray first, so returnPosition is read as a local
        // position in the tray's space.
        this.gameObject.transform.parent = bottom_tray.transform;
        iTween.MoveTo(this.gameObject, iTween.Hash("position", returnPosition, "time", 0.3f, "islocal", true));
        yield return new WaitForSeconds(0.31f);
        // Passing 1 gives back the "Move" tag and the collider, so the scissor is ready for its
        // second drop.
        ChangeImages(cutNo);
    }

    IEnumerator MoveBackScissor()
    {
        yield return new WaitForSeconds(0.5f);
        _sc.particlesEffect();
        _manager.PlayFinishParticles(scissor_Collider);
        this.gameObject.transform.parent = bottom_tray.transform;
        iTween.MoveTo(this.gameObject, iTween.Hash("position", returnPosition, "time", 0.3f, "islocal", true));
        yield return new WaitForSeconds(0.31f);
        ChangeImages(2);
        // Only the second cut unlocks the next tool.
        _manager.EnableTool(3);
    }

    public void BeginDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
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
            // Invoke calls a method by name with no arguments, so this parameterless variant is
            // used to reset the images without touching the tag or the collider.
            Invoke("ChangeImages_2", 0.26f);
            _manager.DisbaleHint(0);
        }
    }

    void ChangeImages(int cutNo)
    {
        if(cutNo == 1)
        {
            gameObject.tag = "Move";
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
        }

        tray_img.enabled = true;
        moving_tool.SetActive(false);
    }

    void ChangeImages_2()
    {
        tray_img.enabled = true;
        moving_tool.SetActive(false);
    }
}
