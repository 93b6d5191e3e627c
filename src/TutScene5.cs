/*
 * Plays the next timed cutscene the same way. Start launches TutSequence once, and the coroutine
 * steps through waits, camera cuts, caption text, voice clips and animator states for about 55.6
 * seconds of scaled time. Update runs alongside it and re-applies a yaw of 125 to mrRof every
 * frame, so any other rotation of that object is overwritten by the next frame. The sequence ends
 * by playing close animations on both panels, waiting one second, deactivating its own GameObject
 * and activating scene6.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutScene5 : MonoBehaviour
{
	public Text subText; public Text nameText;
	public GameObject mathias; public GameObject mrRof; public GameObject mrsRof;
	/// <summary>
	/// Each array is indexed in speaking order: matLine 0–4, mrRofLine 0–4, mrsRofLine 0–5. A
	/// shorter array throws partway through and stops the sequence at that step.
	/// </summary>
	public AudioSource[] matLine; public AudioSource[] mrRofLine; public AudioSource[] mrsRofLine;
    /// <summary>
    /// TutSequence uses indices 0–10, so at least 11 entries are needed. cam[0] is the first camera
    /// switched off and is returned to mid-scene for a captionless pause.
    /// </summary>
    public GameObject[] cam;
    public GameObject koobu;
    public AudioSource koobuMeow; 
    /// <summary>
    /// Only panel[0] and panel[1] are used: left and right close animations before the handoff.
    /// </summary>
    public GameObject[] panel;
    public GameObject scene6;
	// Use this for initialization
	void Start(){ StartCoroutine(TutSequence()); }
    void Update(){

        	
        // This runs every frame, so rotation from animation or from any other code lasts at most
        // one frame before yaw 125 is restored.
        mrRof.transform.eulerAngles = new Vector3(0, 125, 0);
    
    }

    	IEnumerator TutSequence () { 


        // The first 2 s play on whatever camera is already live, before the first cut off cam[0].
        yield return new WaitForSeconds(2f);
        cam[0].SetActive(false);
        cam[1].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "Here in our garage just bought this new punch buggy here.";
        mrRofLine[0].Play();

        yield return new WaitForSeconds(1.5f);
        cam[1].SetActive(false);
        cam[2].SetActive(true);
        // The caption stays up 1 s on cam[2], then is cleared for 1.5 s before mathias answers.
        yield return new WaitForSeconds(1f);
        nameText.text = "";
        subText.text = "";
        yield return new WaitForSeconds(1.5f);
        mrRof.GetComponent<Animator>().Play("StandIdle");
        cam[2].SetActive(false);
        cam[3].SetActive(true);
        nameText.text = "mathias";
        subText.text = "uhhh FANTASITC!";
        matLine[0].Play();
        mathias.GetComponent<Animator>().Play("StandShout");
        yield return new WaitForSeconds(2.5f);
        cam[3].SetActive(false);
        cam[4].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mathias";
        subText.text = "Does it punch bugs?";
        matLine[1].Play();
        yield return new WaitForSeconds(1.7f);
        // There is no wait between mathias returning to idle and the cut, so both happen in the
        // same frame.
        mathias.GetComponent<Animator>().Play("StandIdle");

        cam[4].SetActive(false);
        cam[5].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "Sometimes when were driving on the highway.";
        mrRofLine[1].Play();
        yield return new WaitForSeconds(2.5f);
        mrRof.GetComponent<Animator>().Play("StandIdle");
        cam[5].SetActive(false);
        // The cut back to cam[0] clears the captions for a 3 s pause before mrsRof speaks.
        cam[0].SetActive(true);
        nameText.text = "";
        subText.text = "";
        yield return new WaitForSeconds(3f);
        cam[0].SetActive(false);
        cam[6].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "Anyway the important thing you should know about the garage is that,";
        mrsRofLine[0].Play();
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        yield return new WaitForSeconds(3.2f);
        cam[6].SetActive(false);
        cam[7].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "When koobu here is ever in distress,";
        mrsRofLine[1].Play();
        yield return new WaitForSeconds(2.5f);
        cam[7].SetActive(false);
        cam[8].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "She loves to run on over and scratch the gas tank.";
        mrsRofLine[2].Play();
        yield return new WaitForSeconds(2.5f);
        cam[8].SetActive(false);
        cam[1].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "And you don't want that to happen or else the whole house will explode haha!";
        mrRofLine[2].Play();
        mrRof.GetComponent<Animator>().Play("StandShout");
        yield return new WaitForSeconds(4f);
        cam[1].SetActive(false);
        cam[3].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        mrRof.GetComponent<Animator>().Play("StandIdle");
        mathias.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mathias";
        subText.text = "Well what in the gaba goobles can i do about that?";
        matLine[2].Play();
        yield return new WaitForSeconds(2.5f);
        cam[3].SetActive(false);
        cam[6].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        mathias.GetComponent<Animator>().Play("StandIdle");
        nameText.text = "mrs. roffleburger";
        subText.text = "Oh just make sure you give her a good belly rub and she will be on cloud nine.";
        mrsRofLine[3].Play();
        yield return new WaitForSeconds(4.2f);
        cam[6].SetActive(false);
        cam[9].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "isn't that right koobu?";
        mrsRofLine[4].Play();
        yield return new WaitForSeconds(2f);
        cam[9].SetActive(false);
        cam[7].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        // koobu plays CatMad with its meow for 2.5 s and returns to CatLie in the next step.
        koobu.GetComponent<Animator>().Play("CatMad");
        koobuMeow.Play();
        nameText.text = "koobu";
        subText.text = "pet me or suffer the consequences.";
        yield return new WaitForSeconds(2.5f);
        koobu.GetComponent<Animator>().Play("CatLie");
        cam[7].SetActive(false);
        cam[1].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "We actually found her inside of a meteorite that crash landed in our backyard.";
        mrRofLine[3].Play();
        yield return new WaitForSeconds(4.5f);
        cam[1].SetActive(false);
        cam[10].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandIdle");
        // In the same step, mrRof goes idle and the caption switches to mrsRof as speaker.
        nameText.text = "mrs. roffleburger";
        subText.text = "and ever sice she's been our adorable little alien.";
        mrsRofLine[5].Play();
        yield return new WaitForSeconds(3f);
        cam[10].SetActive(false);
        cam[3].SetActive(true);
        nameText.text = "mathias";
        subText.text = "Holy clam chowder!";
        matLine[3].Play();
        mathias.GetComponent<Animator>().Play("StandShout");
        yield return new WaitForSeconds(1.5f);
        cam[3].SetActive(false);
        cam[4].SetActive(true);
        nameText.text = "mathias";
        subText.text = "This is the first time I have been in contact with an extra terrestial being!";
        matLine[4].Play();
        mathias.GetComponent<Animator>().Play("StandTalk");
        yield return new WaitForSeconds(3.5f);
        cam[4].SetActive(false);
        cam[5].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandIdle");
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "Let's show you our delicious kitchen.";
        mrRofLine[4].Play();
        // Captions clear and both panels start closing. The 1 s wait lets the close animations
        // play before deactivation, which also ends the Update yaw override.
        yield return new WaitForSeconds(3f);
        nameText.text = "";
        subText.text = "";
        panel[0].GetComponent<Animator>().Play("LeftCloseAnim");
        panel[1].GetComponent<Animator>().Play("RightCloseAnim");
        yield return new WaitForSeconds(1f);


        gameObject.SetActive(false);
        scene6.SetActive(true);


    }

}
