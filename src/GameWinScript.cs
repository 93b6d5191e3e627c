/*
 * Runs the level-win screen. On start it stops gameplay audio and cat spawning, sounds an alarm,
 * then fades out and reveals a win title and a proceed button on a timed sequence. NextLevel plays
 * the exit animations and, 3 s later, loads the scene with build index sceneNum, showing the
 * loading object for the last 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameWinScript : MonoBehaviour
{
    //FADE OUT
    public GameObject fadeOut;
    public GameObject gameWin;
    public GameObject proceed;
    public GameObject timerText;

    public GameObject loading;

    public AudioSource happyFlute;
    public AudioSource YEAH;
    public AudioSource alarmSound;

    public GameObject catSpawner;
    public AudioSource backgroundMusic;
    public AudioSource Ambience;

    public AudioSource buttonClick;

    public GameObject walkSounds;
    public int sceneNum;

    // Start is called before the first frame update
    void Start()
    {
        //FADE OUT
        StartCoroutine(GameWin());
    }

    // Update is called once per frame
    void Update()
    {
        // This is reapplied on each frame so the cursor stays usable for the proceed button.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    public void NextLevel()
    {
        happyFlute.Stop();
        buttonClick.Play();
        proceed.GetComponent<Animation>().Play("ButtonAnim2");
        gameWin.GetComponent<Animation>().Play("GameOverAnim2");
        StartCoroutine(LoadScene());
    }

    // FADE OUT
    IEnumerator GameWin()
    {
        walkSounds.SetActive(false);

        backgroundMusic.Stop();
        catSpawner.SetActive(false);
        alarmSound.Play();

        // The timeline is: alarm at 0 s, fade with the timer hidden at 2.5 s, win title at 4.5 s,
        // and flute with the proceed button at 7 s.
        yield return new WaitForSeconds(2.5f);
        Ambience.Stop();
        timerText.SetActive(false);
        fadeOut.SetActive(true);
        fadeOut.GetComponent<Animation>().Play("FadeOutAnim");
        yield return new WaitForSeconds(2f);
        YEAH.Play();

        gameWin.SetActive(true);
        gameWin.GetComponent<Animation>().Play("GameOverAnim");
        yield return new WaitForSeconds(2.5f);

        happyFlute.Play(); 
        proceed.SetActive(true);
        proceed.GetComponent<Animation>().Play("ButtonAnim");
    }

    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(2.5f);

        loading.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(sceneNum);
    }
}
