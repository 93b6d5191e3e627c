/*
 * Plays a scripted end sequence as soon as the object starts, then offers replay or quit. Start
 * launches destruction, which freezes play, swaps the player for a cutscene and its cameras, and
 * steps through explosions, fire, fade and the game over panel on fixed waits. Update frees the
 * cursor so the buttons can be clicked. Replay and Quit share the same exit animation and differ
 * only in which scene their coroutine loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestructScript : MonoBehaviour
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

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(destruction());
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame rather than once, so the cursor stays visible and unlocked for as
        // long as this object is active.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    /// <summary>
    /// Replay and Quit both expect button to hold at least two entries; the scene change runs in a
    /// coroutine so the exit animations get time to play first.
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

    IEnumerator destruction()
    {
        // Setting playerDead stops DoorOpen from opening doors and makes the cat scripts zero
        // their agent speed, so nothing moves during the cutscene.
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

        // The waits add up: camera switch at 1.85 s, explosions at 3.85 s, fire at 4.15 s, fade at
        // 6.65 s, game over at 8.65 s and buttons at 11.15 s after Start.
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
    }

    /// <summary>
    /// The loading screen shows 2.5 s after the click and the scene loads 0.5 s later by build
    /// index sceneNum; LoadMenu does the same with index 0.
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
