/*
 * Plays one scripted cutscene as a single coroutine started from Start. First two side panels
 * open, then the coroutine steps through timed dialogue beats. Each beat switches the active
 * camera in cam, sets the speaker name and subtitle, plays a voice AudioSource and changes
 * Animator states on the characters. Update resets the three characters to fixed yaw angles every
 * frame, so their facing does not carry over from other changes between frames. At the end the
 * panels close, this object deactivates itself and scene11 is activated to continue the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutScene10 : MonoBehaviour {

    public Text subText;
    public Text nameText;

    public GameObject mathias;
    public GameObject mrRof;
    public GameObject mrsRof;

    /// <summary>
    /// Clips are indexed in the order the coroutine plays them: matLine needs at least 2 entries,
    /// mrRofLine 5 and mrsRofLine 4. A shorter array throws IndexOutOfRangeException at that beat,
    /// which ends the coroutine there.
    /// </summary>
    public AudioSource[] matLine;
    public AudioSource[] mrRofLine;
    public AudioSource[] mrsRofLine;
    public AudioSource danHiss;

    /// <summary>
    /// cam needs six entries (indices 0 to 5), and cam[0] must already be active at start because
    /// the first beat only turns it off. Each beat disables the camera the previous beat enabled
    /// before enabling the next, keeping exactly one camera on.
    /// </summary>
    public GameObject[] cam;
    /// <summary>
    /// Both panels need an Animator with the LeftOpenAnim/RightOpenAnim and
    /// LeftCloseAnim/RightCloseAnim states used at the start and the end.
    /// </summary>
    public GameObject[] panel;
    public GameObject dan;
    public GameObject scene11;
    // Use this for initialization
    void Start () {
        // The whole scene runs inside this coroutine, so nothing else in the class advances the
        // story.
        StartCoroutine(TutSequence());
	}
	
	// Update is called once per frame
	void Update () {
        mathias.transform.eulerAngles = new Vector3(0, 0, 0);
        mrRof.transform.eulerAngles = new Vector3(0, 135, 0);
        mrsRof.transform.eulerAngles = new Vector3(0, -135, 0);

    }

    IEnumerator TutSequence()
    {
        yield return new WaitForSeconds(1f);
        panel[0].GetComponent<Animator>().Play("LeftOpenAnim");
        panel[1].GetComponent<Animator>().Play("RightOpenAnim");
        // The 2-second pause lets the panel open animations run before the first camera cut.
        yield return new WaitForSeconds(2f);

        cam[0].SetActive(false);
        cam[4].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "And this is where we sleep.";
        mrsRofLine[0].Play();
        mrsRof.GetComponent<Animator>().Play("StandTalk");

        // Waits are fixed delays, not checks on AudioSource.isPlaying. If a clip is replaced, the
        // wait after it must be changed to match or the next beat will cut in early or late.
        yield return new WaitForSeconds(2.2f);

        cam[4].SetActive(false);
        cam[1].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        mathias.GetComponent<Animator>().Play("Point");
        nameText.text = "mathias";
        subText.text = "Who is that?";
        matLine[0].Play();

        yield return new WaitForSeconds(2f);

        cam[1].SetActive(false);
        cam[2].SetActive(true);
        dan.GetComponent<Animator>().Play("CatMad");
        // dan is not reset by Update, so this absolute yaw stays until the next beat sets -90 with
        // the lying pose.
        dan.transform.eulerAngles = new Vector3(0, -180, 0);
        mathias.GetComponent<Animator>().Play("StandIdle");
        nameText.text = "dan";
        subText.text = "i am your worst nightmare.";
        danHiss.Play();

        yield return new WaitForSeconds(1.5f);

        cam[2].SetActive(false);
        cam[3].SetActive(true);
        dan.GetComponent<Animator>().Play("CatLie");
        dan.transform.eulerAngles = new Vector3(0, -90, 0);
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "That is Dan.";
        mrRofLine[0].Play();

        yield return new WaitForSeconds(1.5f);

        cam[3].SetActive(false);
        // Camera order across the beats is 4, 1, 2, 3, 0, 4, 1, 3, 0, 4, 5, 3, 0, so every cut
        // refers back to the index enabled just before it.
        cam[0].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "We found that poor stray wandering around aimlessly down town.";
        mrRofLine[1].Play();

        yield return new WaitForSeconds(3.8f);

        cam[0].SetActive(false);
        cam[4].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "So we were kind enough to bring him in to our lovely home.";
        mrsRofLine[1].Play();
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        mrRof.GetComponent<Animator>().Play("StandIdle");

        yield return new WaitForSeconds(3f);

        cam[4].SetActive(false);
        cam[1].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        mathias.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mathias";
        subText.text = "If im being honest, he is quite spooky.";
        matLine[1].Play();

        yield return new WaitForSeconds(2.3f);

        cam[1].SetActive(false);
        cam[3].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandIdle");
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "I totally agree.";
        mrRofLine[2].Play();

        yield return new WaitForSeconds(2f);

        cam[3].SetActive(false);
        cam[0].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "If you ever hear him growling and trying to sneak up behind you,";
        mrRofLine[3].Play();

        yield return new WaitForSeconds(3.3f);

        cam[0].SetActive(false);
        cam[4].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandIdle");
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mrs. roffleburger";
        subText.text = "Just look him dead in the eyes and he will quickly scatter away.";
        mrsRofLine[2].Play();

        yield return new WaitForSeconds(3.3f);

        cam[4].SetActive(false);
        cam[5].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "He's very spooky but shy.";
        mrsRofLine[3].Play();

        yield return new WaitForSeconds(2f);
        cam[5].SetActive(false);
        cam[3].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "I almost forgot, We have got to show you our backyard.";
        mrRofLine[4].Play();

        yield return new WaitForSeconds(3f);

        cam[3].SetActive(false);
        cam[0].SetActive(true);
        // Empty strings hide the name and subtitle before the panels close.
        nameText.text = "";
        subText.text = "";
        mrRof.GetComponent<Animator>().Play("StandIdle");
    
        panel[0].GetComponent<Animator>().Play("LeftCloseAnim");
        panel[1].GetComponent<Animator>().Play("RightCloseAnim");
        yield return new WaitForSeconds(1f);
        // Deactivating this object stops its coroutines, but execution continues to the end of
        // this method because no yield follows, so scene11 is still activated.
        this.gameObject.SetActive(false);
        scene11.SetActive(true);
    }
}
