/*
 * Runs a survival clock at 1.5 times scaled time and shows it as mm:ss. Once the clock passes
 * maxTime, it ends the round: it sets the static timesUp flag that the cat scripts read, hides the
 * ammo display and spawner, shows the win screen and disables the player's controls.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{
    public Text timeText;

    private float elapsedTime;
    public float maxTime;
    public GameObject gameWin;
    public GameObject player;
    public GameObject catSpawner;
    public GameObject ammoDisplay;
    public static bool timesUp;


    void Start()
    {
        Time.timeScale = 1;
        timesUp = false;
    }

    void Update()
    {

      if (timesUp == false)  
        elapsedTime += Time.deltaTime * 1.5f;

        int minutes = Mathf.FloorToInt(elapsedTime / 60);
        int seconds = Mathf.FloorToInt(elapsedTime % 60);

        timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);


        // For example, a maxTime of 180 is passed after about 120 scaled seconds, because the
        // clock advances 1.5 units per second.
        if (elapsedTime > maxTime)
        {
            timesUp = true;
            ammoDisplay.SetActive(false);
            catSpawner.SetActive(false);
            gameWin.SetActive(true);
            player.GetComponent<FirstPersonController>().enabled = false;
            player.GetComponent<PlayerInteract>().enabled = false;
            player.GetComponent<SprayFire>().enabled = false;
        }

    }
}
