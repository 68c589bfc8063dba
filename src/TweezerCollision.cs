/*
 * Lets the tweezers pick out a glass shard or a nail. On contact they close, hide the item and its
 * hint, show the matching held object, and then follow the pointer. The child tagged MoveTool is
 * the state flag that Update checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweezerCollision : MonoBehaviour
{
    public GameObject objects;
    public GameObject tweezerBack;
    public GameObject tweezerFront;

    public ScrollRect myScroll;

    Vector3 mousePosition;

    float moveSpeed = 0.05f;

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == "glass" || collider.name == "nail")
        {
            SoundController._SC.PlayPlierCutSound();

            // Disables this object's collider and enables the child's, and disables the item's
            // collider so the item cannot trigger again.
            gameObject.tag = "Untagged";
            transform.GetChild(0).gameObject.tag = "MoveTool";
            transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;

            GetComponent<BoxCollider2D>().enabled = false;
            collider.enabled = false;

            collider.gameObject.SetActive(false);
            collider.transform.parent.Find("hint").GetComponent<Image>().enabled = false;

            iTween.RotateTo(tweezerBack, iTween.Hash("z", -3, "time", 0.05f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(tweezerFront, iTween.Hash("z", 3, "time", 0.05f, "islocal", true, "easetype", iTween.EaseType.linear));

            HandTray.instance.TrayIn();
            // Child 0 of objects is the held glass, and child 1 is the held nail.
            if (collider.name == "glass")
            {
                objects.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                objects.transform.GetChild(1).gameObject.SetActive(true);
            }

            // Stops the scroll view from scrolling while the pointer moves the tweezers.
            myScroll.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.GetChild(0).gameObject.tag == "MoveTool")
        {
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
            // Sets z to 10 so the tweezers stay at a fixed depth, whatever z ScreenToWorldPoint
            // returns.
            gameObject.transform.position = new Vector3(mousePosition.x, mousePosition.y, 10);

        }
    }
}
