using UnityEngine;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{
    public Text timer;

    /// <summary>
    /// The countdown is in seconds and keeps going below zero; it never stops.
    /// </summary>
    public float totalTime = 120;

    [HideInInspector]
    public int minutes;
    [HideInInspector]
    public int seconds;

    [HideInInspector]
    public float time2;

    // Start is called before the first frame update
    void Start()
    {
        // Keeps the starting value, since totalTime itself is counted down.
        time2 = totalTime;

    }

    // Update is called once per frame
    void Update()
    {
        totalTime -= Time.deltaTime;




        UpdateLevelTimer(totalTime);

    }



    public void UpdateLevelTimer(float totalSeconds)
    {
        // Past zero the countdown shows as -m:ss.
        string sign = Mathf.RoundToInt(totalSeconds) < 0 ? "-" : "";
        totalSeconds = Mathf.Abs(totalSeconds);
        int minutes = Mathf.FloorToInt(totalSeconds / 60f);
        // Rounding can give 60, as with 119.6 giving 1 minute and 60 seconds; the check below
        // turns that into 2:00.
        int seconds = Mathf.RoundToInt(totalSeconds % 60f);

        if (seconds == 60)
        {
            seconds = 0;
            minutes += 1;
        }


        // For example, 75.2 seconds gives 1:15.
        timer.text = sign + minutes.ToString("0") + ":" + seconds.ToString("00");

    }
}
