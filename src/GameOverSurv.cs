/*
 * Runs the survival-mode game-over screen. On start it shuts down gameplay objects and audio, then
 * stages a timed fade, the title, two buttons and a readout of the current and best times, which
 * it reads from static fields on TimeScript2. Both button handlers play the same exit animations,
 * then start a coroutine that shows the loading object and loads a scene. The staging coroutine
 * and the exit coroutines all wait with WaitForSeconds, so they only advance while Time.timeScale
 * is above zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverSurv : MonoBehaviour
{
    //FADE OUT
    public GameObject fadeOut;
    public GameObject gameOver;
    /// <summary>
    /// Replay and Quit index entries 0 and 1, so the array needs at least two elements.
    /// </summary>
    public GameObject[] button;

    public AudioSource AWW;
    public AudioSource sadFlute;

    public GameObject ammoDisplay;
    public GameObject loading;
    public AudioSource buttonClick;

    /// <summary>
    /// Replay loads the scene with this build index; Quit loads index 0 instead.
    /// </summary>
    public int sceneNum;

    public GameObject Timer;
    public GameObject TimerText;

    public GameObject catSpawner;
    public AudioSource backgroundMusic;
    public AudioSource Ambience;
    public GameObject walkSounds;
    public GameObject wumMeow;

    //TIMER
    public GameObject currentTimeObj;
    public GameObject bestTimeObj;
    public Text currentTimeText;
    public Text bestTimeText;

    // Start is called before the first frame update
    void Start()
    {
        //FADE OUT
        StartCoroutine(GameOver());
    }

    // Update is called once per frame
    void Update()
    {
        // This is reapplied on each frame rather than once, so the cursor stays free for the
        // buttons even if other code locks it again.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        // Timer
        int minutesCurrent = Mathf.FloorToInt(TimeScript2.elapsedTime / 60);
        // For example, an elapsedTime of 125.7 gives 2 minutes and 5 seconds, which shows as
        // "02:05" because the {0:00} format pads single digits.
        int secondsCurrent = Mathf.FloorToInt(TimeScript2.elapsedTime % 60);

        int minutesBest = Mathf.FloorToInt(TimeScript2.bestTime / 60);
        int secondsBest = Mathf.FloorToInt(TimeScript2.bestTime % 60);

        currentTimeText.text = string.Format("{0:00}:{1:00}", minutesCurrent, secondsCurrent);
        bestTimeText.text = string.Format("{0:00}:{1:00}", minutesBest, secondsBest);
    }

    public void Replay()
    {
        sadFlute.Stop();
        buttonClick.Play();
        button[0].GetComponent<Animation>().Play("ButtonAnim2");
        button[1].GetComponent<Animation>().Play("ButtonAnim2");
        gameOver.GetComponent<Animation>().Play("GameOverAnim2");
        currentTimeObj.GetComponent<Animation>().Play("TimerTextAnim");
        bestTimeObj.GetComponent<Animation>().Play("TimerTextAnim");
        // The exit animations play during the 2.5 s wait at the start of ReloadScene, before the
        // loading object appears.
        StartCoroutine(ReloadScene());
    }

    public void Quit()
    {
        sadFlute.Stop();
        buttonClick.Play();
        button[0].GetComponent<Animation>().Play("ButtonAnim2");
        button[1].GetComponent<Animation>().Play("ButtonAnim2");
        gameOver.GetComponent<Animation>().Play("GameOverAnim2");
        currentTimeObj.GetComponent<Animation>().Play("TimerTextAnim");
        bestTimeObj.GetComponent<Animation>().Play("TimerTextAnim");
        StartCoroutine(LoadMenu());
    }

    // FADE OUT
    IEnumerator GameOver()
    {
        walkSounds.SetActive(false);
        wumMeow.SetActive(false);

        backgroundMusic.Stop();
        catSpawner.SetActive(false);

        TimerText.SetActive(false);
        Timer.SetActive(false);
        ammoDisplay.SetActive(false);
        // The timeline from start is: gameplay off at 0 s, fade at 2.5 s, title and sound at 4.5
        // s, buttons and flute at 7 s, and time readouts at 8 s.
        yield return new WaitForSeconds(2.5f);
        fadeOut.SetActive(true);
        fadeOut.GetComponent<Animation>().Play("FadeOutAnim");
        // Ambience is stopped only after the fade has had 2 s to play.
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

        yield return new WaitForSeconds(1);
        currentTimeObj.SetActive(true);
        bestTimeObj.SetActive(true);

        currentTimeObj.GetComponent<Animation>().Play("GameOverAnim");
        bestTimeObj.GetComponent<Animation>().Play("GameOverAnim");
    }

    IEnumerator ReloadScene()
    {
        yield return new WaitForSeconds(2.5f);

        loading.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        // The load happens 3 s after the button click.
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
