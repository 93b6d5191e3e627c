/*
 * Runs the game over screen once a death has happened, without any cutscene. Start launches a
 * coroutine that shuts off sounds, the cat spawner and the HUD, then fades, shows the game over
 * panel and finally the two buttons on fixed waits. Update frees the cursor every frame. Replay
 * and Quit play exit animations and load either sceneNum or build index 0 after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverScript : MonoBehaviour
{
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
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(GameOver());
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame so the cursor stays visible and unlocked while this screen is
        // active.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    /// <summary>
    /// Replay and Quit both expect button to hold at least two entries; the load waits in a
    /// coroutine so the exit animations can play.
    /// </summary>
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

    IEnumerator GameOver()
    {
        // Unlike the destruction sequences, this does not set playerDead or disable the player;
        // those are left to whatever started this object.
        walkSounds.SetActive(false);
        wumMeow.SetActive(false);

        backgroundMusic.Stop();
        catSpawner.SetActive(false);
        TimerText.SetActive(false);
        Timer.SetActive(false);
        ammoDisplay.SetActive(false);

        // Fade begins 2.5 s after Start, the game over panel at 4.5 s and the buttons at 7 s.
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
    }

    /// <summary>
    /// The loading screen appears 2.5 s after a click and the scene loads 0.5 s later; LoadMenu
    /// loads build index 0 the same way.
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
