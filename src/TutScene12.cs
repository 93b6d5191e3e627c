/*
 * Plays the last timed cutscene of the sequence and also moves mrsRof and mrRof through two flags
 * read by Update. While a flag is true, that character moves forward in local space at 8 units per
 * second with yaw 0. While it is false, the character is held at yaw -90. The coroutine teleports
 * characters, opens and closes doors through legacy Animation clips, and sets the flags to start
 * and stop the runs. At the end it shows fadeOut and loading, then loads scene build index 3
 * instead of activating another object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutScene12 : MonoBehaviour {

    public Text subText;
    public Text nameText;

    public GameObject mathias;
    public GameObject mrRof;
    public GameObject mrsRof;

    /// <summary>
    /// Minimum sizes from the indices used: matLine 7, mrRofLine 3, mrsRofLine 2.
    /// </summary>
    public AudioSource[] matLine;
    public AudioSource[] mrRofLine;
    public AudioSource[] mrsRofLine;

    /// <summary>
    /// cam needs eight entries (0 to 7), with cam[0] active at start. door needs two objects with
    /// Animation clips DoorLeftOpen/DoorRightOpen and DoorLeftClose/DoorRightClose.
    /// </summary>
    public GameObject[] cam;
    public GameObject creamsicle;
    public GameObject spiral;
    public GameObject fadeOut;
    public GameObject[] door;
    public GameObject loading;
    /// <summary>
    /// skipTut is hidden once the parents have left, after which the scene runs on to the scene
    /// load.
    /// </summary>
    public GameObject skipTut;

    public AudioSource doorOpen;
    public AudioSource doorClose;

    /// <summary>
    /// Both flags are written only by the coroutine and read by Update each frame.
    /// </summary>
    bool mrsMove;
    bool mrMove;

    // Use this for initialization
    void Start () {
        StartCoroutine(TutSequence());
	}
	
	// Update is called once per frame
	void Update () {
        // Movement is 8 times deltaTime per frame, frame-rate independent. mrsMove stays true from
        // the Too da loo beat until the beat that clears the flags, 1.5 + 2 + 3.5 = 7 seconds, so
        // about 56 units along local forward.
        if (mrsMove)
        {
            mrsRof.transform.Translate(Vector3.forward * 8 * Time.deltaTime);
            mrsRof.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        // Whenever the flag is false, Update reapplies yaw -90, so any yaw the coroutine gives
        // mrsRof while the flag is false only lasts until the next Update.
        if (!mrsMove)
        {
            mrsRof.transform.Translate(Vector3.forward * 0 * Time.deltaTime);
            mrsRof.transform.eulerAngles = new Vector3(0, -90, 0);
        }
        if (mrMove)
        {
            // mrMove is true for 2 + 3.5 = 5.5 seconds, so mrRof covers about 44 units.
            mrRof.transform.Translate(Vector3.forward * 8 * Time.deltaTime);
            mrRof.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        if (!mrMove)
        {
            mrRof.transform.Translate(Vector3.forward * 0 * Time.deltaTime);
            mrRof.transform.eulerAngles = new Vector3(0, -90, 0);
        }
    }

    IEnumerator TutSequence()
    {
        yield return new WaitForSeconds(1f);
        // spiral needs a legacy Animation component with a SpiralAnim2 clip. The 2-second wait
        // after it delays the first cut.
        spiral.GetComponent<Animation>().Play("SpiralAnim2");
        yield return new WaitForSeconds(2f);

        cam[0].SetActive(false);
        cam[1].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mrs. roffleburger";
        subText.text = "So that pretty much wraps up the tour.";
        mrsRofLine[0].Play();

        yield return new WaitForSeconds(2.5f);

        cam[1].SetActive(false);
        cam[2].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "Do you have any questions for us mathias?";
        mrRofLine[0].Play();

        yield return new WaitForSeconds(2.5f);

        cam[2].SetActive(false);
        cam[4].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandIdle");
        matLine[0].Play();
        nameText.text = "mathias";
        subText.text = "I have several questions.";
        mathias.GetComponent<Animator>().Play("StandTalk");

        yield return new WaitForSeconds(2f);

        cam[4].SetActive(false);
        cam[2].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandTalk");
        mathias.GetComponent<Animator>().Play("StandIdle");
        nameText.text = "mr. roffleburger";
        subText.text = "good, well we will be glad to hear about them once we come back from our vacation.";
        mrRofLine[1].Play();

        yield return new WaitForSeconds(4.5f);

        cam[2].SetActive(false);
        cam[3].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandIdle");
   
        door[0].GetComponent<Animation>().Play("DoorLeftOpen");
        door[1].GetComponent<Animation>().Play("DoorRightOpen");
        doorOpen.Play();
        // Both parents are teleported to world positions during the door-open beat; the same
        // positions are applied again in the Hold on beat.
        mrRof.transform.position = new Vector3(447.54f, 52f, 454.95f);
        mrsRof.transform.position = new Vector3(451.22f, 52f, 454.5f);
        matLine[1].Play();
        nameText.text = "mathias";
        subText.text = "wha- ";
        mathias.GetComponent<Animator>().Play("HoldUp");

        yield return new WaitForSeconds(0.5f);

        cam[3].SetActive(false);
        cam[7].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandIdle");
        mrsRof.GetComponent<Animator>().Play("StandWave");

        nameText.text = "mrs. roffleburger";
        subText.text = "Good luck! Maybe you will be the first sitter to survive the whole week.";
        mrsRofLine[1].Play();


        yield return new WaitForSeconds(3.5f);

        cam[7].SetActive(false);
        cam[3].SetActive(true);
        mrRof.transform.position = new Vector3(447.54f, 52f, 454.95f);
        mrsRof.transform.position = new Vector3(451.22f, 52f, 454.5f);
        matLine[2].Play();
        nameText.text = "mathias";
        subText.text = "Hold on I-.";
        mathias.GetComponent<Animator>().Play("HoldUp");


        // mrsRof is moved to a new spot here so it can run forward once mrsMove is set in the next
        // beat.
        mrsRof.transform.position = new Vector3(451.15f, 52f, 458.88f);
        mrsRof.transform.eulerAngles = new Vector3(0, 0, 0);

        yield return new WaitForSeconds(1f);

        cam[3].SetActive(false);
        cam[7].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandIdle");
        mrRof.GetComponent<Animator>().Play("StandWave");
        mrsRof.GetComponent<Animator>().Play("RunPlace");
        // From here, Update moves mrsRof every frame while the coroutine waits.
        mrsMove = true;
        nameText.text = "mr. roffleburger";
        subText.text = "Too da loo!";
        mrRofLine[2].Play();

        yield return new WaitForSeconds(1.5f);

        nameText.text = "";
        subText.text = "";
        // mrRof is teleported to a start point before mrMove is set below, so its run begins from
        // a known position.
        mrRof.transform.position = new Vector3(451.15f, 52f, 451.7f);

        cam[7].SetActive(false);
        cam[4].SetActive(true);
        door[0].GetComponent<Animation>().Play("DoorLeftClose");
        door[1].GetComponent<Animation>().Play("DoorRightClose");
        doorClose.Play();
        mrRof.transform.eulerAngles = new Vector3(0, 0, 0);
        mrMove = true;
        mrRof.GetComponent<Animator>().Play("RunPlace");

        yield return new WaitForSeconds(2f);
        skipTut.SetActive(false);
        cam[4].SetActive(false);
        cam[3].SetActive(true);
        mathias.GetComponent<Animator>().Play("Defeat");
        matLine[3].Play();
        nameText.text = "mathias";
        subText.text = "Oh man I don't know what i got myself into.";

        yield return new WaitForSeconds(3.5f);

        cam[3].SetActive(false);
        cam[5].SetActive(true);
        // Both flags are cleared before the parents are deactivated, so neither continues moving
        // if reactivated.
        mrsMove = false;
        mrMove = false;
        mrRof.SetActive(false);
        mrsRof.SetActive(false);
        mathias.GetComponent<Animator>().Play("StandIdle");
        creamsicle.GetComponent<Animator>().Play("CatMad");
        matLine[4].Play();
        nameText.text = "mathias";
        subText.text = "All of these crazy cats look like they want to eat me for lunch.";

        yield return new WaitForSeconds(4f);

        cam[5].SetActive(false);
        cam[6].SetActive(true);
        matLine[5].Play();
        nameText.text = "mathias";
        subText.text = "But I have go to do whatever it takes to win that ten grand.";

        yield return new WaitForSeconds(3.5f);
        matLine[6].Play();
        nameText.text = "mathias";
        subText.text = "Even if it means risking my safety and sanity.";

        yield return new WaitForSeconds(3f);
        nameText.text = "";
        subText.text = "";
        // fadeOut is only activated; its effect and timing come from that object, and the
        // coroutine allows 2.5 seconds for it before showing loading.
        fadeOut.SetActive(true);

        yield return new WaitForSeconds(2.5f);
        loading.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // LoadScene with an index uses the scene's position in Build Settings and by default
        // replaces the open scenes, ending this cutscene.
        SceneManager.LoadScene(3);
        
    }
}
