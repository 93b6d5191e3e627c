/*
 * Runs the same destruction cutscene and game over flow as the non-timed variant, then adds a
 * result panel for a timed run. Update frees the cursor and rebuilds two mm:ss strings from
 * TimeScript2.elapsedTime and TimeScript2.bestTime every frame, so the text matches those values
 * whenever the panels appear. The destruction coroutine drives the whole sequence on fixed waits
 * and shows the time panels last. Replay and Quit play the exit animations and hand off to
 * coroutines that load either sceneNum or scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DestructSurv : MonoBehaviour
{
    //reference destruct cam, player, particles, sound
    public GameObject destructCam;
    public GameObject player;
    public GameObject explosions;
    public AudioSource explodeSounds;

    //destroy anim
    public GameObject koobuDestruct;
    public GameObject koobuCam;
    //particles and sound
    public GameObject fire;
    public AudioSource fireSound;
    //for fading in
    public GameObject fadeOut;
    public GameObject gameOver;
    //all buttons
    public GameObject[] button;
    //AWW
    public AudioSource AWW;
    public AudioSource sadFlute;
    //display and loading screen
    public GameObject ammoDisplay;
    public GameObject loading;
    public AudioSource buttonClick;
    public int sceneNum;
    public GameObject Timer;
    public GameObject TimerText;
    public GameObject catSpawner;
    public AudioSource backgroundMusic;
    public AudioSource Ambience;
    public GameObject walkSounds;
    public GameObject wumMeow;

    //Time
    public GameObject currentTimeObj;
    public GameObject bestTimeObj;
    public Text currentTimeText;
    public Text bestTimeText;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(destruction());
    }

    // Update is called once per frame
    void Update()
    {
        // Kept up every frame so the cursor stays usable for the buttons while this object is
        // active.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        //Time Code
        //displays the scores
        int currentMinutes = Mathf.FloorToInt(TimeScript2.elapsedTime / 60f);
        int currentSeconds = Mathf.FloorToInt(TimeScript2.elapsedTime % 60f);
        
        int bestTimeMin = Mathf.FloorToInt(TimeScript2.bestTime / 60f);
        int bestTimeSec = Mathf.FloorToInt(TimeScript2.bestTime % 60f);

        // The 00 format pads to two digits, so the example above shows "02:05"; minutes beyond 99
        // simply print more digits.
        currentTimeText.text = string.Format("{0:00}:{1:00}", currentMinutes, currentSeconds);
        bestTimeText.text = string.Format("{0:00}:{1:00}", bestTimeMin, bestTimeSec);
    }

    public void Replay()
    {
        sadFlute.Stop();
        buttonClick.Play();
        button[0].GetComponent<Animation>().Play("ButtonAnim2");
        button[1].GetComponent<Animation>().Play("ButtonAnim2");
        gameOver.GetComponent<Animation>().Play("GameOverAnim2");
        StartCoroutine(ReloadScene());
    }
    public void Quit()
    {
        sadFlute.Stop();
        buttonClick.Play();
        button[0].GetComponent<Animation>().Play("ButtonAnim2");
        button[1].GetComponent<Animation>().Play("ButtonAnim2");
        gameOver.GetComponent<Animation>().Play("GameOverAnim2");
        StartCoroutine(LoadMenu());
    }

    IEnumerator destruction()
    {
        // Setting playerDead blocks DoorOpen and makes the cat scripts stop their agents for the
        // rest of the scene.
        DoorOpen.playerDead = true;

        walkSounds.SetActive(false);
        wumMeow.SetActive(false);

        backgroundMusic.Stop();
        catSpawner.SetActive(false);
        TimerText.SetActive(false);
        Timer.SetActive(false);
        ammoDisplay.SetActive(false);

        player.SetActive(false);
        koobuDestruct.SetActive(true);
        koobuCam.SetActive(true);

        // Cumulative timing from Start: camera switch 1.85 s, explosions 3.85 s, fire 4.15 s, fade
        // 6.65 s, game over 8.65 s, buttons 11.15 s, time panels 12.15 s.
        yield return new WaitForSeconds(1.85f);

        destructCam.SetActive(true);
        koobuCam.SetActive(false);

        yield return new WaitForSeconds(2f);

        explosions.SetActive(true);
        explodeSounds.Play();

        yield return new WaitForSeconds(0.3f);

        fire.SetActive(true);
        fireSound.Play();

        yield return new WaitForSeconds(2.5f);

        fadeOut.SetActive(true);
        fadeOut.GetComponent<Animation>().Play("FadeOutAnim");

        yield return new WaitForSeconds(2f);

        Ambience.Stop();

        AWW.Play();
        gameOver.SetActive(true);
        gameOver.GetComponent<Animation>().Play("GameOverAnim");

        yield return new WaitForSeconds(2.5f);

        sadFlute.Play();
        button[0].SetActive(true);
        button[0].GetComponent<Animation>().Play("ButtonAnim");
        button[1].SetActive(true);
        button[1].GetComponent<Animation>().Play("ButtonAnim");

        // The time panels come one second after the buttons and reuse the game over animation.
        yield return new WaitForSeconds(1f);

        //Time code
        currentTimeObj.SetActive(true);
        bestTimeObj.SetActive(true);
        currentTimeObj.GetComponent<Animation>().Play("GameOverAnim");
        bestTimeObj.GetComponent<Animation>().Play("GameOverAnim");
    }

    /// <summary>
    /// The loading screen appears 2.5 s after a click and the scene loads 0.5 s later; LoadMenu
    /// differs only in loading build index 0.
    /// </summary>
    IEnumerator ReloadScene()
    {
        yield return new WaitForSeconds(2.5f);
        loading.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(sceneNum);
    }

    IEnumerator LoadMenu()
    {
        yield return new WaitForSeconds(2.5f);
        loading.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(0);
    }
}
