/*
 * Shows hrmValue. From one second on, every five seconds it shows a random integer from hrmValue-5
 * to hrmValue+4, because int Random.Range excludes its upper bound.
 */
using UnityEngine;
using UnityEngine.UI;

public class HRM : MonoBehaviour
{
    Text hrmText;

    public int hrmValue;

    int hrm_min;
    int hrm_max;
    // Use this for initialization
    void Start()
    {
        hrmText = GetComponent<Text>();
        hrmText.text = hrmValue.ToString();

        hrm_min = hrmValue  - 5;
        hrm_max = hrmValue + 5; 

        InvokeRepeating("ChangeHRM", 1, 5);
    }

    public void ChangeHRM()
    {
        hrmText.text = Random.Range(hrm_min, hrm_max).ToString();
    }
}
