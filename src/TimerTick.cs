using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down from timer seconds, starting when the object starts, and ends the level when it
/// reaches zero.
/// </summary>
public class TimerTick : MonoBehaviour
{
    public float timer;
    public Text timerText;
    private float currentTime;

    void Start()
    {
        currentTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Seconds left, e.g. timer 90, 30 s played gives 60; never below 0.
        float timeRun = Mathf.Max(timer + currentTime - Time.time, 0f);
        float minutes = float.Parse(Mathf.Floor(timeRun / 60).ToString("00"));
        // Floored like the minutes, so 119.6 shows 01 : 59 rather than 01 : 60.
        float seconds = float.Parse(Mathf.Floor(timeRun % 60).ToString("00"));

        if (seconds < 10)
        {
            // Hard-coded leading zero assumes under ten minutes remain.
            timerText.text = " 0" + (int)(minutes) + " : 0" + (int)(seconds);
        }
        else
        {
            timerText.text = " 0" + (int)(minutes) + " : " + (int)(seconds);
        }

        // Keeps firing every frame after time runs out.
        if (timeRun <= 0 && !GameLogic.Instance.isGameOver)
        {
            GameLogic.Instance.isTimerObjective = false;
            GameLogic.Instance.isNextLevel = true;
        }
    }
}
