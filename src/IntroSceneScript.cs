/*
 * Plays a scripted opening cutscene and then loads the next scene. Start launches the
 * IntroSequence coroutine, which runs a fixed timeline of waits. It fades three title cards, then
 * cuts between shots by toggling entries of the cam array. Each spoken line sets nameText and
 * subText together with a clip from matline or mrsRline, and alongside that it drives the
 * character's Animator state and speed. The sequence ends by calling LoadTutorial, which fades out
 * and starts LoadTutScene to switch to the scene at build index 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IntroSceneScript : MonoBehaviour
{
    /// <summary>
    /// Camera objects switched by index; the sequence toggles indices 0 to 7, so at least eight
    /// entries are needed.
    /// </summary>
    public GameObject[] cam;
    public GameObject mathias;

    /// <summary>
    /// Voice clips played in order. matline uses indices 0 to 7 and mrsRline uses 0 to 3, each
    /// played at the same step that sets its subtitle.
    /// </summary>
    public AudioSource[] matline;
    public AudioSource[] mrsRline;

    public GameObject screen;

    public GameObject introBackground;
    public Text introText;
    public Text subText;
    public Text nameText;

    public AudioSource typeSound;
    public AudioSource mouseClick;
    public AudioSource phoneRing;

    public GameObject phoneScreen;
    public GameObject phoneHand;
    public GameObject phone;
    public AudioSource phoneHang;

    public GameObject fadeScreen;
    public GameObject loading;
    public AudioSource music;

    public GameObject skipButton;

    // Start is called before the first frame update
    void Start()
    {
        // Sets normal time scale in case it was left at zero; every WaitForSeconds in this class
        // runs on scaled time and would never finish otherwise.
        Time.timeScale = 1;
        StartCoroutine(IntroSequence());
        // The character types behind the title cards; IntroSequence clears IsTyping when the first
        // line of dialogue starts.
        mathias.GetComponent<Animator>().SetBool("IsTyping", true);
        
    }

    // Update is called once per frame
    void Update()   
    {
        
    }

    /// <summary>
    /// Ends the cutscene by hiding the skip button, playing the fade-out and starting the delayed
    /// scene load. IntroSequence calls it at its end, and because it is public it can also be
    /// called from outside this class.
    /// </summary>
    public void LoadTutorial()
    {
        skipButton.SetActive(false);
        fadeScreen.GetComponent<Animation>().Play("FadeOutAnim");
        StartCoroutine(LoadTutScene());
    }

    /// <summary>
    /// Each yield is a delay in scaled seconds. The title cards take 3 + 2 + 2 + 2 + 2 + 3.8 = 14.8
    /// seconds before the skip button appears. A cut deactivates the current camera and activates
    /// the next. Dialogue texts are cleared after each line's wait.
    /// </summary>
    IEnumerator IntroSequence()
    {
        introText.GetComponent<Animation>().Play("TextFadeIn");
        introText.GetComponent<Text>().text = ("EMBERLIGHT STUDIO");

        yield return new WaitForSeconds(3);

        introText.GetComponent<Animation>().Play("TextFadeOut");

        yield return new WaitForSeconds(2);

        introText.GetComponent<Animation>().Play("TextFadeIn");
        introText.GetComponent<Text>().text = ("PRESENTS... ");

        yield return new WaitForSeconds(2);

        introText.GetComponent<Animation>().Play("TextFadeOut");

        yield return new WaitForSeconds(2);

        introText.GetComponent<Animation>().Play("TextFadeIn");
        introText.GetComponent<Text>().text = ("FELINE SHENANIGANS");

        yield return new WaitForSeconds(2);
        // Music is turned down before the first spoken line so the voice clips stay audible over
        // it.
        music.volume = 0.1f;
        introText.GetComponent<Animation>().Play("TextFadeOut");
        introBackground.GetComponent<Animation>().Play("FadeInAnim");

        yield return new WaitForSeconds(3.8f);
        skipButton.SetActive(true);
        cam[0].SetActive(false);
        cam[1].SetActive(true);
        matline[0].Play();
        mathias.GetComponent<Animator>().SetBool("IsTyping", false);
        mathias.GetComponent<Animator>().Play("SitTalk");
        nameText.text = ("mathias:");
        subText.text = ("Hmm how can I make alot of money really fast?");

        yield return new WaitForSeconds(4);

        nameText.text = ("");
        subText.text = ("");

        yield return new WaitForSeconds(0.5f);

        cam[1].SetActive(false);
        cam[3].SetActive(true);
        matline[1].Play();
        nameText.text = ("mathias:");
        subText.text = ("I have got to go big chillin in Thailand this summer.");


        yield return new WaitForSeconds(3);
        nameText.text = ("");
        subText.text = ("");

        cam[1].SetActive(true);
        cam[3].SetActive(false);
        mathias.GetComponent<Animator>().Play("Typing");
        typeSound.Play();

        yield return new WaitForSeconds(4);
        typeSound.Stop();
        cam[1].SetActive(false);
        cam[2].SetActive(true);
        // Enabling the VideoPlayer starts playback on the screen object that cam 2 shows.
        screen.GetComponent<UnityEngine.Video.VideoPlayer>().enabled = true;

        yield return new WaitForSeconds(4);
        nameText.text = ("mathias:");
        subText.text = ("Wow holy smokes ten grand!?");
        matline[2].Play();

        yield return new WaitForSeconds(2);
        subText.text = ("");
        nameText.text = ("");

        yield return new WaitForSeconds(1);

        // The video slows to 0.7 speed as the line plays.
        screen.GetComponent<UnityEngine.Video.VideoPlayer>().playbackSpeed = 0.7f;
        nameText.text = ("mathias:");
        subText.text = ("Oh heck ya sign me up!");
        matline[3].Play();

        yield return new WaitForSeconds(1);

        mouseClick.Play();

        yield return new WaitForSeconds(1);

        mathias.GetComponent<Animator>().Play("SofaIdle");
        cam[2].SetActive(false);
        cam[1].SetActive(true);
        nameText.text = ("");
        subText.text = ("");

        yield return new WaitForSeconds(2);

        cam[1].SetActive(false);
        cam[4].SetActive(true);

        yield return new WaitForSeconds(0.5f);

        // The phone's screen lights up while it rings and is hidden again when the hand-held phone
        // replaces it.
        phoneScreen.GetComponent<MeshRenderer>().enabled = true;
        phoneRing.Play();

        yield return new WaitForSeconds(2.5f);
        
        cam[4].SetActive(false);
        cam[1].SetActive(true);
        matline[4].Play();
        phoneHand.SetActive(true);
        phone.SetActive(false);
        phoneScreen.GetComponent<MeshRenderer>().enabled = false;
        nameText.text = ("mathias:");
        subText.text = ("hello?");
        mathias.GetComponent<Animator>().Play("PhoneTalk");
        // Moves the character to a fixed world position for the phone call.
        mathias.transform.position = new Vector3(444, 52.1f, 398);
        cam[1].SetActive(false);
        cam[5].SetActive(true);

        yield return new WaitForSeconds(1);
        // Animator speed drops to 0.2 while the caller speaks and returns to 1 when the character
        // answers, so the phone-talk animation nearly freezes during the caller's lines.
        mathias.GetComponentInParent<Animator>().speed = 0.2f;
        cam[5].SetActive(false);
        cam[6].SetActive(true);
        nameText.text = ("mrs. roffle burger:");
        subText.text = ("Hello, is this Mathias Shultz?");
        mrsRline[0].Play();

        yield return new WaitForSeconds(2);

        cam[5].SetActive(true);
        cam[6].SetActive(false);
        matline[5].Play();
        nameText.text = ("mathias:");
        subText.text = ("Why yes indeed it is.");
        mathias.GetComponent<Animator>().speed = 1;


        yield return new WaitForSeconds(2);

        cam[5].SetActive(false);
        cam[6].SetActive(true);
        nameText.text = ("mrs. roffle burger:");
        subText.text = ("High this is Mrs. Roffle Burger here calling.");
        mrsRline[1].Play();
        mathias.GetComponent<Animator>().speed = 0.2f;


        yield return new WaitForSeconds(3.5f);

        cam[6].SetActive(false);
        cam[7].SetActive(true);
        nameText.text = ("mrs. roffle burger:");
        subText.text = ("I saw that you applied for the cat sitting position.");
        mrsRline[2].Play();

        yield return new WaitForSeconds(2.5f);

        cam[7].SetActive(false);
        cam[6].SetActive(true);
        nameText.text = ("mrs. roffle burger:");
        subText.text = ("Is their any chance that you would be able to come over tonight?");


        yield return new WaitForSeconds(3.5f);

        cam[5].SetActive(true);
        cam[6].SetActive(false);
        mathias.GetComponent<Animator>().speed = 1;
        nameText.text = ("mathias:");
        subText.text = ("Absofrutely mam. I will be on my way there now.");
        matline[6].Play();

        yield return new WaitForSeconds(3.5f);
        mathias.GetComponent<Animator>().speed = 0.2f;
        mrsRline[3].Play();
        cam[5].SetActive(false);
        cam[6].SetActive(true);
        nameText.text = ("mrs. roffle burger:");
        subText.text = ("That will be greatly appreciated.");

        yield return new WaitForSeconds(2.5f);
        // The skip button is hidden before the hang-up, for the final 2 + 4 seconds until
        // LoadTutorial runs.
        skipButton.SetActive(false);
        mathias.GetComponent<Animator>().speed = 0.8f;
        nameText.text = ("");
        subText.text = ("");
        mathias.GetComponent<Animator>().Play("StandIdle");
        phoneHand.SetActive(false);
        phoneHang.Play();

        yield return new WaitForSeconds(2);
        // Double animator speed for the dance.
        mathias.GetComponent<Animator>().speed = 2;
        cam[5].SetActive(true);
        cam[6].SetActive(false);
        cam[6].GetComponent<Camera>().fieldOfView = 80;
        nameText.text = ("mathias:");
        subText.text = ("Man I am so stoked! I am going to be swimming in cash it by the end of this week.");
        matline[7].Play();
        mathias.GetComponent<Animator>().Play("StandDance");

        yield return new WaitForSeconds(4);
        nameText.text = ("");
        subText.text = ("");

        // Hands off to the fade and scene load; nothing in this coroutine runs after this call.
        LoadTutorial();
    }

    /// <summary>
    /// Waits 2 seconds for the fade-out, shows the loading overlay, then waits 0.5 seconds more. It
    /// loads build index 2 2.5 seconds after LoadTutorial was called.
    /// </summary>
    IEnumerator LoadTutScene()
    {
        yield return new WaitForSeconds(2);
        loading.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(2);

    }
}
