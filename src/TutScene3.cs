/*
 * Plays the office part of the tour. It first closes the front doors and plays the closing sound
 * slightly later. Timed beats then switch cameras, subtitles, voice clips and Animator states,
 * including turning creamsicle to face the camera and then lie down. Finally the characters are
 * placed in a row and charMove makes Update walk them toward door[2] and door[3], which open
 * before this object hands off to scene4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutScene3 : MonoBehaviour {

    public Text subText;
    public Text nameText;

    public GameObject mathias;
    public GameObject mrRof;
    public GameObject mrsRof;

    /// <summary>
    /// matLine is a single AudioSource here, unlike the arrays in the other scenes, because only
    /// one line of mathias has voice audio.
    /// </summary>
    public AudioSource matLine;
    /// <summary>
    /// Minimum sizes: mrRofLine 4 and mrsRofLine 3. cam needs six entries (0 to 5), with cam[0]
    /// active at start. door needs four objects with legacy Animation clips.
    /// </summary>
    public AudioSource[] mrRofLine;
    public AudioSource[] mrsRofLine;

    public AudioSource doorClose;
    public AudioSource doorOpen;
    public AudioSource matOof;
    public AudioSource creamMeow;

    public GameObject[] cam;

    /// <summary>
    /// charMove is set by the coroutine and read by Update; it is not cleared, and movement stops
    /// only when this object is deactivated.
    /// </summary>
    bool charMove;

    public GameObject[] door;
    public GameObject scene4;
    public GameObject creamsicle;
    // Use this for initialization
    void Start () {
        StartCoroutine(TutSequence());
	}
	
	// Update is called once per frame
	void Update () {
		if (charMove)
        {
            // All three use 4 units per second in local forward, so walkers that face the same way
            // keep their spacing.
            mathias.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
            mrRof.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
            mrsRof.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
        }
	}

    IEnumerator TutSequence()
    {
        door[0].GetComponent<Animation>().Play("DoorLeftClose");
        door[1].GetComponent<Animation>().Play("DoorRightClose");
        // The closing sound starts 0.4 seconds after the door animations, then 1 second passes
        // before the first cut.
        yield return new WaitForSeconds(0.4f);
        doorClose.Play();
        yield return new WaitForSeconds(1f);

        cam[0].SetActive(false);
        cam[1].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "So this is the home office.";
        mrRofLine[0].Play();
        yield return new WaitForSeconds(1.5f);

        cam[1].SetActive(false);
        cam[2].SetActive(true);
        nameText.text = "mathias";
        subText.text = "yummy";
        matLine.Play();
        mathias.GetComponent<Animator>().Play("ThumUp");
        yield return new WaitForSeconds(1.5f);

        cam[2].SetActive(false);
        cam[1].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "This is where I am actually developing a game.";
        mrRofLine[1].Play();
        yield return new WaitForSeconds(2.5f);

        cam[1].SetActive(false);
        cam[4].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "The game is about a house sitter who has to survive a whole week defending himself from getting munched on by a bunch of psychopathic kitty cats .";
        mrRofLine[2].Play();
        yield return new WaitForSeconds(4f);

        // This beat only changes camera: the name, subtitle and audio from the previous beat stay,
        // so that text is shown for 4 + 4 = 8 seconds in all.
        cam[4].SetActive(false);
        cam[1].SetActive(true);
        yield return new WaitForSeconds(4f);

        cam[1].SetActive(false);
        cam[2].SetActive(true);
        nameText.text = "mathias";
        subText.text = "oof";
        mrRof.GetComponent<Animator>().Play("StandIdle");
        mathias.GetComponent<Animator>().Play("StandJump");
        matOof.Play();
        yield return new WaitForSeconds(1.5f);

        cam[2].SetActive(false);
        cam[3].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandWave");
        nameText.text = "mrs. roffleburger";
        subText.text = "You see that cat over there that looks like a creamsicle?";
        mrsRofLine[0].Play();
        // This class has no Update override on rotation, so yaws set here and later for mrsRof
        // stay as set.
        mrsRof.transform.eulerAngles = new Vector3(0, -90, 0);
        yield return new WaitForSeconds(3.3f);

        nameText.text = "mrs. roffleburger";
        subText.text = "His name is creamsicle and he loves to chase after our guests.";
        mrsRofLine[1].Play();
        cam[3].SetActive(false);
        cam[5].SetActive(true);

        yield return new WaitForSeconds(3.5f);
        cam[5].SetActive(false);
        cam[3].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mrs. roffleburger";
        subText.text = "So if he's ever chasing your tail, just come inside this room and he will definitely pass out from boredom due to the pretentious decour of this room.";
        mrsRofLine[2].Play();
        mrsRof.transform.eulerAngles = new Vector3(0, 90, 0);
        yield return new WaitForSeconds(8f);

        cam[3].SetActive(false);
        cam[5].SetActive(true);
        creamsicle.GetComponent<Animator>().Play("CatMad");
        nameText.text = "creamsicle";
        subText.text = "you picked the wrong house, fool!";
        creamsicle.transform.eulerAngles = new Vector3(0, 90, 0);
        creamMeow.Play();
        yield return new WaitForSeconds(3f);
        // The cat is turned and laid down in the same frame that the camera changes.
        creamsicle.transform.eulerAngles = new Vector3(0, 135, 0);
        creamsicle.GetComponent<Animator>().Play("CatLie");

        cam[5].SetActive(false);
        cam[1].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "Why don't we head on over to the bathroom.";
        mrRofLine[3].Play();
        yield return new WaitForSeconds(2.5f);
        nameText.text = "";
        subText.text = "";

        cam[1].SetActive(false);
        cam[0].SetActive(true);
        // Only the x positions differ (414.6, 411.28, 408.5), putting the three characters in a
        // row. mathias is turned to yaw 90, the same yaw mrsRof was last given. mrRof's facing is
        // not set in this file, so it walks along whatever forward it already has.
        mathias.transform.position = new Vector3(414.6f, 52f, 494f);
        mrRof.transform.position = new Vector3(411.28f, 52f, 494f);
        mrsRof.transform.position = new Vector3(408.5f, 52f, 494f);

        mathias.transform.eulerAngles = new Vector3(0, 90, 0);
        charMove = true;
        mrRof.GetComponent<Animator>().Play("Walk");
        mrsRof.GetComponent<Animator>().Play("Walk");
        mathias.GetComponent<Animator>().Play("Walk");

        // Walking lasts 2.5 + 1.5 = 4 seconds at 4 units per second, about 16 units each before
        // the handoff.
        yield return new WaitForSeconds(2.5f);

        doorOpen.Play();
        door[2].GetComponent<Animation>().Play("DoorLeftOpen");
        door[3].GetComponent<Animation>().Play("DoorRightOpen");


        yield return new WaitForSeconds(1.5f);
        // Deactivation stops this coroutine and Update, but scene4 is still activated because no
        // yield comes between the two lines.
        this.gameObject.SetActive(false);
        scene4.SetActive(true);

    }
}
