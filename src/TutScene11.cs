/*
 * Plays a timed cutscene in the same pattern as TutScene10, switching cameras, subtitles, voice
 * clips and Animator states beat by beat inside one coroutine. Update only pins mrsRof to a fixed
 * yaw each frame. Instead of closing panels, the scene ends by playing a legacy Animation clip on
 * spiral, then deactivates itself and activates scene12. TutScene12 begins by playing SpiralAnim2
 * on its own spiral reference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutScene11 : MonoBehaviour {

    public Text subText;
    public Text nameText;

    public GameObject mathias;
    public GameObject mrRof;
    public GameObject mrsRof;

    /// <summary>
    /// Minimum sizes follow the indices used: matLine 4, mrRofLine 1, mrsRofLine 3.
    /// </summary>
    public AudioSource[] matLine;
    public AudioSource[] mrRofLine;
    public AudioSource[] mrsRofLine;
    public AudioSource lynxMeow;

    /// <summary>
    /// cam needs seven entries (0 to 6), with cam[0] active at start. cam[0] and cam[2] are enabled
    /// again later in the sequence.
    /// </summary>
    public GameObject[] cam;
    public GameObject[] panel;
    public GameObject babyLynx;
    public GameObject scene12;
    /// <summary>
    /// spiral must carry a legacy Animation component with a clip named SpiralAnim, not an
    /// Animator.
    /// </summary>
    public GameObject spiral;

    // Use this for initialization
    void Start () {
        StartCoroutine(TutSequence());
	}
	
	// Update is called once per frame
	void Update () {
        mrsRof.transform.eulerAngles = new Vector3(0, 125, 0);

    }

    IEnumerator TutSequence()
    {
        yield return new WaitForSeconds(1f);
        panel[0].GetComponent<Animator>().Play("LeftOpenAnim");
        panel[1].GetComponent<Animator>().Play("RightOpenAnim");
        // Same open-then-wait pattern as TutScene10: the panels open, then the first cut comes 2
        // seconds later.
        yield return new WaitForSeconds(2f);

        cam[0].SetActive(false);
        cam[1].SetActive(true);
        matLine[0].Play();
        nameText.text = "mathias";
        subText.text = "A playground?";

        yield return new WaitForSeconds(2f);

        cam[1].SetActive(false);
        cam[2].SetActive(true);
        matLine[1].Play();
        nameText.text = "mathias";
        subText.text = "Oh man that's sick!";
        // The dance lasts only one beat; the next beat sets StandIdle on mathias again.
        mathias.GetComponent<Animator>().Play("StandDance");

        yield return new WaitForSeconds(2f);

        cam[2].SetActive(false);
        cam[3].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandIdle");
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mrs. roffleburger";
        subText.text = "sick indeed but unfortunately it's hands off.";
        mrsRofLine[0].Play();

        yield return new WaitForSeconds(3f);

        cam[3].SetActive(false);
        cam[4].SetActive(true);
        nameText.text = "mathias";
        subText.text = "awww.";
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        mathias.GetComponent<Animator>().Play("Defeat");
        matLine[2].Play();

        yield return new WaitForSeconds(2f);

        cam[4].SetActive(false);
        cam[5].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandIdle");
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "Only because if you ever step outside of this mansion at night,";
        mrRofLine[0].Play();

        yield return new WaitForSeconds(3.5f);

        cam[5].SetActive(false);
        cam[6].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandIdle");
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mrs. roffleburger";
        subText.text = "A baby lynx will chase you down faster than you can say-";
        mrsRofLine[1].Play();

        yield return new WaitForSeconds(3f);

        cam[6].SetActive(false);
        // One subtitle sentence is split across two beats, each with its own clip and camera, so
        // both waits must stay in step with their clips.
        cam[0].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "pneumonoultramicroscopicsilicovolcanoconiosis.";
        mrsRofLine[2].Play();

        yield return new WaitForSeconds(3f);

        cam[0].SetActive(false);
        cam[2].SetActive(true);
        matLine[3].Play();
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        mathias.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mathias";
        subText.text = "noo momom micro valcano os sisisis?";
        // At 5 seconds this is the longest beat in the scene.
        yield return new WaitForSeconds(5f);

        cam[2].SetActive(false);
        cam[6].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandIdle");
        babyLynx.GetComponent<Animator>().Play("CatMad");
        lynxMeow.Play();
        nameText.text = "Baby Lynx";
        subText.text = "nobody steps on my turff!";

        yield return new WaitForSeconds(2.5f);

        // The spiral starts while the cut to scene12 is still 1 second away; the texts are cleared
        // in the same frame.
        spiral.GetComponent<Animation>().Play("SpiralAnim");
        nameText.text = "";
        subText.text = "";

        yield return new WaitForSeconds(1f);
        this.gameObject.SetActive(false);
        scene12.SetActive(true);
    }
}
