/*
 * Plays the seated dinner cutscene. Start launches TutSequence once. The coroutine first puts all
 * three characters in SitIdle and opens both panels. It then steps through timed camera cuts,
 * captions, voice clips, animator states and prop swaps for about 59.7 seconds of scaled time.
 * There is no Update, so all changes happen inside the coroutine. It ends by closing the panels,
 * waiting one second, deactivating its own GameObject and activating scene7.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutScene6 : MonoBehaviour
{
	public Text subText; public Text nameText;
	public GameObject mathias; public GameObject mrRof; public GameObject mrsRof;
	/// <summary>
	/// Each array is indexed in speaking order: matLine 0–3, mrRofLine 0–4, mrsRofLine 0–3. eat is
	/// a single clip played during the meal.
	/// </summary>
	public AudioSource[] matLine; public AudioSource[] mrRofLine; public AudioSource[] mrsRofLine; public AudioSource eat;
    /// <summary>
    /// TutSequence uses indices 0–11, so at least 12 entries are needed. cam[10] is reused as a
    /// short cutaway between lines.
    /// </summary>
    public GameObject[] cam;
    public GameObject wumbo;
    public AudioSource wumMeow; 
    public GameObject[] panel;
    /// <summary>
    /// These are paired props. hamProp and forkProp are hidden while matHam and forkHand are shown
    /// during SitEat. Afterwards only the fork pair is swapped back.
    /// </summary>
    public GameObject matHam; public GameObject hamProp; public GameObject forkHand; public GameObject forkProp;
    public GameObject scene7;
	// Use this for initialization
	void Start(){ StartCoroutine(TutSequence()); }

    	IEnumerator TutSequence () {


        yield return new WaitForSeconds(1f);
        // The seated idle states are set before the panels open, so the characters are already
        // seated when the panels reveal the scene.
        mathias.GetComponent<Animator>().Play("SitIdle");
        mrRof.GetComponent<Animator>().Play("SitIdle");
        mrsRof.GetComponent<Animator>().Play("SitIdle");
        panel[0].GetComponent<Animator>().Play("LeftOpenAnim");
        panel[1].GetComponent<Animator>().Play("RightOpenAnim");
        yield return new WaitForSeconds(2f);
        cam[0].SetActive(false);
        cam[1].SetActive(true);
        mathias.GetComponent<Animator>().Play("SitTalk");
        matLine[0].Play();
        nameText.text = "mathias";
        subText.text = "Why on earth does it smell like chicken in hear?";

        yield return new WaitForSeconds(2.5f);
        cam[1].SetActive(false);
        cam[2].SetActive(true);
        mathias.GetComponent<Animator>().Play("SitIdle");
        mrRof.GetComponent<Animator>().Play("SitTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "That would be because we have a big chicken in here.";
        mrRofLine[0].Play();
        yield return new WaitForSeconds(3f);
        mrRof.GetComponent<Animator>().Play("SitIdle");
        // Captions clear for a 1.5 s cutaway on cam[10] before mathias replies.
        nameText.text = "";
        subText.text = "";
        cam[2].SetActive(false);
        cam[10].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        cam[10].SetActive(false);
        cam[3].SetActive(true);
        mathias.GetComponent<Animator>().Play("SitTalk");
        matLine[1].Play();
        nameText.text = "mathias";
        subText.text = "ohhh that makes sense.";
        yield return new WaitForSeconds(2f);
        cam[3].SetActive(false);
        cam[4].SetActive(true);
        mathias.GetComponent<Animator>().Play("SitIdle");
        mrsRof.GetComponent<Animator>().Play("SitTalk");
        nameText.text = "mrs. roffleburger";
        subText.text = "You've probably noticed that our big fat cat wumbo over here is big and fat!";
        mrsRofLine[0].Play();
        yield return new WaitForSeconds(3.8f);
        cam[4].SetActive(false);
        cam[5].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "He's got a really big appetite.";
        mrRofLine[1].Play();
        yield return new WaitForSeconds(2.5f);
        cam[5].SetActive(false);
        cam[6].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "So if you ever hear him yowling in the middle of the night,";
        mrsRofLine[1].Play();
        yield return new WaitForSeconds(2.7f);
        mrsRof.GetComponent<Animator>().Play("SitIdle");
        cam[6].SetActive(false);
        cam[10].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "Just grab a big juicy drumstick from that big chicken.";
        mrRofLine[2].Play();
        yield return new WaitForSeconds(3f);

        cam[10].SetActive(false);
        cam[11].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "and give the drumstick to one of the bowls that wumbo is sitting next to.";
        mrsRofLine[2].Play();
        yield return new WaitForSeconds(3.5f);
        cam[11].SetActive(false);
        cam[5].SetActive(true);
        wumMeow.Play();
        wumbo.GetComponent<Animator>().Play("CatMad");
        nameText.text = "wumbo";
        subText.text = "Get in my belly!";
        // wumbo faces yaw -90 while mad and is turned to -30 when it lies down in the next step.
        wumbo.transform.eulerAngles = new Vector3(0, -90, 0);

        yield return new WaitForSeconds(2.5f);
        nameText.text = "";
        subText.text = "";
        cam[5].SetActive(false);
        cam[1].SetActive(true);
        // The props are swapped in the same step that starts SitEat, so the hand-held objects are
        // the ones visible throughout the animation.
        hamProp.SetActive(false);
        matHam.SetActive(true);
        forkProp.SetActive(false);
        forkHand.SetActive(true);
        mathias.GetComponent<Animator>().Play("SitEat");
        wumbo.transform.eulerAngles = new Vector3(0, -30, 0);
        wumbo.GetComponent<Animator>().Play("CatLie");
        yield return new WaitForSeconds(4.2f);
        // The eat clip starts 4.2 s into SitEat and is followed by 5 s more, 9.2 s of eating in
        // all before the next line.
        eat.Play();
        yield return new WaitForSeconds(5f);
        mathias.GetComponent<Animator>().Play("SitTalk");
        cam[1].SetActive(false);
        cam[3].SetActive(true);
        // The fork returns to its prop object, but hamProp is not re-enabled, so the ham stays
        // hidden for the rest of this scene.
        matHam.SetActive(false);
        forkProp.SetActive(true);
        forkHand.SetActive(false);
        nameText.text = "mathias";
        subText.text = "how did you guys meet wumbo?";
        matLine[2].Play();
        yield return new WaitForSeconds(2.5f);
        cam[3].SetActive(false);
        cam[2].SetActive(true);
        mathias.GetComponent<Animator>().Play("SitIdle");
        nameText.text = "mr. roffleburger";
        subText.text = "Ah yes well one day when we were taking koobu for a walk at the kitty park,";
        mrRofLine[3].Play();
        mrRof.GetComponent<Animator>().Play("SitTalk");
        yield return new WaitForSeconds(5f);
        cam[2].SetActive(false);
        cam[9].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "wumbo came up to her and started rizzing her up.";
        mrRofLine[4].Play();
        yield return new WaitForSeconds(3f);
        cam[9].SetActive(false);
        cam[6].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "and after some time have passed, wumbo and koobu got married and created creamsicle together.";
        mrsRofLine[3].Play();
        mrRof.GetComponent<Animator>().Play("SitIdle");
        mrsRof.GetComponent<Animator>().Play("SitTalk");
        yield return new WaitForSeconds(5f);
        nameText.text = "";
        subText.text = "";
        cam[6].SetActive(false);
        cam[8].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        cam[8].SetActive(false);
        cam[1].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("SitIdle");
        mathias.GetComponent<Animator>().Play("SitTalk");
        nameText.text = "mathias";
        subText.text = "now that's what I call a love story.";
        matLine[3].Play();
        yield return new WaitForSeconds(2.5f);
        // Panels close as the captions clear. The 1 s wait lets the close animations play before
        // the handoff.
        panel[0].GetComponent<Animator>().Play("LeftCloseAnim");
        panel[1].GetComponent<Animator>().Play("RightCloseAnim");
        nameText.text = "";
        subText.text = "";
        yield return new WaitForSeconds(1f);


        gameObject.SetActive(false);
        scene7.SetActive(true);


    }

}
