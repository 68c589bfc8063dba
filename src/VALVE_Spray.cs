/*
 * A spray tool used once. A drop on damagedValve untags the spray, puts it under the valve and
 * tweens it to (180, 35) turned to 33. SprayAnimation runs three bursts: moving_tool's sprite
 * switches to the "2" variant while its child particle system plays, then back to "1". The spray
 * sound plays three times. The spray then turns upright, waits 1 s, plays finish particles on the
 * valve, goes back to its tray and enables tool 1. It stays untagged, so it can't be dragged
 * again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class VALVE_Spray : MonoBehaviour
{
    public Vector3 returnPosition;

    private Image tray_img;
    private GameObject moving_tool, bottom_tray;
    private GameObject spray_Collider;
    private bool hasCollided, BarLoaded;
    /// <summary>
    /// A Resources path prefix; sprites at this prefix plus "1" and plus "2" must both exist.
    /// </summary>
    public string movingSprayLoc;
    private VALVE_Tools _manager;
    private SoundController _sc;
    private Vector3 scale;
    private bool canMove;

    void Start()
    {
        tray_img = gameObject.GetComponent<Image>();
        moving_tool = this.gameObject.transform.GetChild(0).gameObject;
        bottom_tray = gameObject.transform.parent.gameObject;
        _manager = FindObjectOfType<VALVE_Tools>();
        _sc = FindObjectOfType<SoundController>();
        scale = gameObject.transform.localScale;
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == "damagedValve" && gameObject.name == "bottomSpray")
        {
            gameObject.tag = "Untagged";
            this.gameObject.transform.parent = collider.transform;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(180f, 35f, 0f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(this.gameObject, iTween.Hash("z", 33f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
            spray_Collider = collider.gameObject;
            StartCoroutine(SprayAnimation());
            _manager.DisbaleHint(0);
        }
    }

    IEnumerator SprayAnimation()
    {
        yield return new WaitForSeconds(0.5f);
        // Each burst shows the "2" sprite for 0.2 s, then the "1" sprite for 0.2 s. Three bursts
        // after the first 0.5 s wait make 1.7 s before the spray turns back.
        moving_tool.GetComponent<Image>().sprite = Resources.Load<Sprite>(movingSprayLoc + "2");
        moving_tool.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        SoundController._SC.PlaySpray();

        yield return new WaitForSeconds(0.2f);
        moving_tool.GetComponent<Image>().sprite = Resources.Load<Sprite>(movingSprayLoc + "1");

        yield return new WaitForSeconds(0.2f);
        moving_tool.GetComponent<Image>().sprite = Resources.Load<Sprite>(movingSprayLoc + "2");
        // moving_tool's first child must carry a ParticleSystem.
        moving_tool.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

        yield return new WaitForSeconds(0.2f);
        SoundController._SC.PlaySpray();
        moving_tool.GetComponent<Image>().sprite = Resources.Load<Sprite>(movingSprayLoc + "1");

        yield return new WaitForSeconds(0.2f);
        moving_tool.GetComponent<Image>().sprite = Resources.Load<Sprite>(movingSprayLoc + "2");
        moving_tool.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

        yield return new WaitForSeconds(0.2f);
        SoundController._SC.PlaySpray();
        moving_tool.GetComponent<Image>().sprite = Resources.Load<Sprite>(movingSprayLoc + "1");

        yield return new WaitForSeconds(0.2f);

        iTween.RotateTo(this.gameObject, iTween.Hash("z", 0f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
        StartCoroutine(SprayBack());
    }

    IEnumerator SprayBack()
    {
        // After the 0.2 s turn back there is a 1 s pause. The tray return ends about 0.5 + 1.2 + 1
        // + 0.31 = 3.01 s after contact.
        yield return new WaitForSeconds(1f);
        _manager.PlayFinishParticles(spray_Collider);
        // The spray is put back under the tray first, so returnPosition is read in the tray's
        // local space.
        this.gameObject.transform.parent = bottom_tray.transform;
        iTween.MoveTo(this.gameObject, iTween.Hash("position", returnPosition, "time", 0.3f, "islocal", true));
        yield return new WaitForSeconds(0.31f);
        ChangeImages();
        _manager.EnableTool(1);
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
            // Moving the tray to the last sibling draws it and the dragged spray above the other
            // UI siblings.
            this.gameObject.transform.parent.SetAsLastSibling();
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
            // The images are swapped back after the 0.25 s return tween has finished.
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
