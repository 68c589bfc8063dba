/*
 * Countdown timer, started in Start, that ticks once a second and shrinks timeBar by 1/totalTime
 * per tick, for example 1/60 for a 60-second limit. At zero it shows an out-of-time popup that
 * leads to SelectionScreen, stops ticking, and shows a fail ad one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBar : MonoBehaviour {

    public bool runTimer = false;

    public int totalTime;
    public int timer;
    float fillDecrease;

    public Image timeBar;

    public static TopBar instance;
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        StartTimer();
    }

    public void StartTimer()
    {
        runTimer = true;

        timer = totalTime;
        fillDecrease = (1f / totalTime);
        InvokeRepeating("RunTimer", 0.1f, 1);
    }

    public void RunTimer() {

        if (runTimer)
        {
            if (timer > 0)
            {
                timer--;
                timeBar.fillAmount -= fillDecrease;
            }
            else
            {
                Superhero_Popup.instance.sceneChange = "SelectionScreen";
                Superhero_Popup.instance.ShowPopup("OUT OF TIME!\n\nTry Again");
                runTimer = false;
                CancelInvoke();

                Invoke("ShowFailAd", 1f);
            }
        }
    }

    void ShowFailAd()
    {
        AdsController._ads.SHOW_ON_FAIL();
    }
}
