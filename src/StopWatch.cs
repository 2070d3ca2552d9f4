using UnityEngine;

/// <summary>
/// The race clock, on FindLapNo's TimeClock. Counts scaled time from Start until Pause.
/// </summary>
public class StopWatch : MonoBehaviour {
    public static string TimeStamp;
    float startTime;
    bool paused;

    void Start()
    {
        startTime = Time.time;
    }

    void Update()
    {
        if (!paused)
        {
            float elapsed = Time.time - startTime;
            TimeStamp = string.Format("{0:00}:{1:00}", (int)(elapsed / 60), (int)(elapsed % 60));
        }
    }

    void Pause()
    {
        paused = true;
        Debug.Log("Clock paused at " + TimeStamp);
    }
}
