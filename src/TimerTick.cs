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
        // Seconds left, e.g. timer 90, 30 s played gives 60.
        float timeRun = timer + currentTime - Time.time;
        float minutes = float.Parse(Mathf.Floor(timeRun / 60).ToString("00"));
        // Rounds through a two-digit string, so 9.6 becomes 10 and the display shows 10 rather
        // than 09.
        float seconds = float.Parse((timeRun % 60).ToString("00"));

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
