/*
 * Plays the opening cutscene of the tour. After a 0.1-second delay, a few timed dialogue beats
 * switch cameras, subtitles, voice clips and Animator states. Then the three characters are placed
 * in a column facing yaw 0, and setting charMove lets Update walk them forward. The doors open,
 * and after a short wait this object deactivates and activates scene3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutScene2 : MonoBehaviour {

    public Text subText;
    public Text nameText;

    public GameObject mathias;
    public GameObject mrRof;
    public GameObject mrsRof;

    /// <summary>
    /// Minimum sizes from the indices used: matLine 2, mrRofLine 1, mrsRofLine 1. cam needs five
    /// entries (0 to 4), with cam[0] active at start.
    /// </summary>
    public AudioSource[] matLine;
    public AudioSource[] mrRofLine;
    public AudioSource[] mrsRofLine;

    public AudioSource doorOpen;

    public GameObject[] cam;

    /// <summary>
    /// charMove is set by the coroutine and read every frame by Update; nothing clears it, but
    /// Update stops running once this object is deactivated.
    /// </summary>
    bool charMove;

    public GameObject[] door;
    public GameObject scene3;
    // Use this for initialization
    void Start () {
        StartCoroutine(TutSequence());
	}
	
	// Update is called once per frame
	void Update () {
	    // All three characters use the same speed, 4 units per second in local forward, so the
	    // 5-unit z spacing set by the coroutine is kept while they walk.
	    if (charMove)
        {
            mathias.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
            mrRof.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
            mrsRof.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
        }
	}

    IEnumerator TutSequence()
    {
        yield return new WaitForSeconds(0.1f);

        mathias.GetComponent<Animator>().Play("StandShout");
        nameText.text = "mathias";
        subText.text = "ooo wow. This house is bigger than the average house!";
        matLine[0].Play();
        yield return new WaitForSeconds(3f);

        cam[0].SetActive(false);
        cam[1].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "Well why don't we go ahead and show you the tour of the place.";
        mrRofLine[0].Play();
        mrRof.GetComponent<Animator>().Play("StandTalk");
        yield return new WaitForSeconds(3f);

        mrRof.GetComponent<Animator>().Play("StandIdle");
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        cam[1].SetActive(false);
        cam[2].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "And we will have you meet all of our kids that are stuck in cat bodies.";
        mrsRofLine[0].Play();
        yield return new WaitForSeconds(3.2f);

        cam[2].SetActive(false);
        cam[3].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandDance");
        nameText.text = "mathias";
        subText.text = "cool";
        matLine[1].Play();
        yield return new WaitForSeconds(1.5f);
        nameText.text = "";
        subText.text = "";
        cam[3].SetActive(false);
        cam[4].SetActive(true);

        mrRof.transform.eulerAngles = new Vector3(0, 0, 0);
        mrsRof.transform.eulerAngles = new Vector3(0, 0, 0);
        mathias.transform.eulerAngles = new Vector3(0, 0, 0);
        mrRof.GetComponent<Animator>().Play("Walk");
        mrsRof.GetComponent<Animator>().Play("Walk");
        mathias.GetComponent<Animator>().Play("Walk");
        // The teleports put the characters at z 455, 460 and 465, one behind another. With the
        // walk lasting 3 + 1.5 = 4.5 seconds, each moves about 18 units before the handoff.
        mathias.transform.position = new Vector3(404.9f, 52f, 455f);
        mrRof.transform.position = new Vector3(404.9f, 52f, 460f);
        mrsRof.transform.position = new Vector3(404.9f, 52f, 465f);
        charMove = true;

        yield return new WaitForSeconds(3f);
        // door needs two objects with legacy Animation clips DoorLeftOpen and DoorRightOpen.
        door[0].GetComponent<Animation>().Play("DoorLeftOpen");
        door[1].GetComponent<Animation>().Play("DoorRightOpen");
        doorOpen.Play();
        

        yield return new WaitForSeconds(1.5f);
        // Deactivating stops this coroutine and Update, but the activation of scene3 below still
        // runs in this same step.
        this.gameObject.SetActive(false);
        scene3.SetActive(true);

    }
}
