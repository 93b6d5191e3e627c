/*
 * Counts the current run in mm:ss and keeps a best time in PlayerPrefs, which reads as 0 when
 * nothing is stored. It triggers a Steamworks achievement past 300 seconds. elapsedTime and
 * bestTime are static and shared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Steamworks.Data;

public class TimeScript2 : MonoBehaviour
{
    public Text timeText;

    public static float elapsedTime;
    public static float bestTime;

    void Start()
    {
        Time.timeScale = 1;
        elapsedTime = 0;
        bestTime = PlayerPrefs.GetFloat("BestTime");
    }

    void Update()
    {
        elapsedTime += Time.deltaTime;

        int minutes = Mathf.FloorToInt(elapsedTime / 60);
        int seconds = Mathf.FloorToInt(elapsedTime % 60);

        timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);

        // Once the run passes the stored best, the best time grows by the same frame delta and is
        // saved every frame.
        if(elapsedTime > bestTime)
        {
            bestTime += Time.deltaTime;
            PlayerPrefs.SetFloat("BestTime", bestTime);
        }

        if (elapsedTime > 300)
        {
            var achievement = new Achievement("ACH_TIME");
            achievement.Trigger();
        }
            
    }
}
