/*
 * Plays a short arcade cutscene. Start launches TutSequence once; it waits 1 s, opens both panels,
 * then plays one line from mrRof and one from mathias across two camera cuts. It then closes the
 * panels and, 1 s later, deactivates its own GameObject and activates scene8, about 8 seconds in
 * all.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutScene7 : MonoBehaviour
{
	public Text subText; public Text nameText;
	public GameObject mathias; public GameObject mrRof; public GameObject mrsRof;
	public AudioSource[] matLine; public AudioSource[] mrRofLine; public AudioSource[] mrsRofLine;
    public GameObject[] cam; 
    public GameObject[] panel;
    public GameObject scene8;
	// Use this for initialization
	void Start(){ StartCoroutine(TutSequence()); }
   


    	IEnumerator TutSequence () {

        yield return new WaitForSeconds(1f);

        panel[0].GetComponent<Animator>().Play("LeftOpenAnim");
        panel[1].GetComponent<Animator>().Play("RightOpenAnim");
        yield return new WaitForSeconds(2f);

        cam[0].SetActive(false);
        cam[1].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "Check out this arcade.";
        mrRofLine[0].Play();

        yield return new WaitForSeconds(2);
        cam[1].SetActive(false);
        // The cut returns to cam[0], the camera that was live during the panel opening.
        cam[0].SetActive(true);
        nameText.text = "mathias";
        subText.text = "Very amusing.";
        matLine[0].Play();
        // mathias is left in ThumUp when this scene ends, because nothing here sets him back to an
        // idle state.
        mathias.GetComponent<Animator>().Play("ThumUp");
        mrRof.GetComponent<Animator>().Play("StandIdle");
        yield return new WaitForSeconds(2f);
        nameText.text = "";
        subText.text = "";
        panel[0].GetComponent<Animator>().Play("LeftCloseAnim");
        panel[1].GetComponent<Animator>().Play("RightCloseAnim");
        // The 1 s wait lets the panel close animations play before the handoff.
        yield return new WaitForSeconds(1f);

       	

        gameObject.SetActive(false);
        scene8.SetActive(true);


    }

}
