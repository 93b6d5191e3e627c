/*
 * Plays a fixed, timed cutscene. Start launches the TutSequence coroutine once. The coroutine
 * alternates waits with camera cuts, caption text, voice clips and animator states. Update moves
 * the characters and the cat forward each frame whenever the charMove and catMove flags that the
 * coroutine sets are true. Each cut turns one entry of cam off and another on, so only one camera
 * stays live as long as each step switches off the camera the previous step turned on. The run
 * lasts about 39.3 seconds of scaled time. It ends by deactivating this component's GameObject and
 * activating scene5, which stops both the coroutine and Update.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutScene4 : MonoBehaviour
{
	/// <summary>
	/// Every dialogue step writes subText with the spoken line and nameText with the speaker. Both
	/// are cleared before the wordless walk at the end.
	/// </summary>
	public Text subText; public Text nameText;
	public GameObject mathias; public GameObject mrRof; public GameObject mrsRof;
	/// <summary>
	/// Each array is indexed in speaking order: TutSequence uses matLine 0–2, mrRofLine 0–4 and
	/// mrsRofLine 0–4. A shorter array throws IndexOutOfRangeException partway through, which halts
	/// the coroutine at that step.
	/// </summary>
	public AudioSource[] matLine; public AudioSource[] mrRofLine; public AudioSource[] mrsRofLine;
    public AudioSource doorClose; public AudioSource doorOpen;
    public AudioSource weexRoar;
    /// <summary>
    /// TutSequence uses indices 0–7, so at least eight entries are needed. cam[7] is used only for
    /// the final walk shot.
    /// </summary>
    public GameObject[] cam; 
    /// <summary>
    /// Only TutSequence sets these flags. charMove is never cleared, so the characters keep walking
    /// until this GameObject is deactivated.
    /// </summary>
    bool charMove; bool catMove;
    /// <summary>
    /// door[0] and door[1] close at the start; door[2] and door[3] open and close around the final
    /// walk.
    /// </summary>
    public GameObject[] door;
    public GameObject weexmoo;
    public GameObject scene5;
	// Use this for initialization
	void Start(){ StartCoroutine(TutSequence()); }
    /// <summary>
    /// Movement is scaled by Time.deltaTime, so speeds are per second rather than per frame. At 60
    /// fps each character moves 4/60 ≈ 0.067 units per frame and the cat moves 3/60 = 0.05.
    /// </summary>
    void Update(){
        if(charMove){
               // Translate defaults to the object's own space, so the direction follows the yaw
               // that TutSequence sets just before the walk.
               mathias.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
               mrRof.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
               mrsRof.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
        }
        	if(catMove){
               weexmoo.transform.Translate(Vector3.forward * 3 * Time.deltaTime);
        }
        	if(!catMove){
               weexmoo.transform.Translate(Vector3.forward * 0 * Time.deltaTime);
        }
    }

    	/// <summary>
    	/// Each yield pauses for scaled seconds. Cuts are timed only by these waits, so changing
    	/// one duration shifts every later cut and caption relative to the clips.
    	/// </summary>
    	IEnumerator TutSequence () {
            weexmoo.GetComponent<Animator>().Play("CatLie");
            // The close sound starts 0.4 s after both door close animations begin.
            door[0].GetComponent<Animation>().Play("DoorLeftClose");
            door[1].GetComponent<Animation>().Play("DoorRightClose");
            yield return new WaitForSeconds(0.4f);
            doorClose.Play();
        yield return new WaitForSeconds(1f);

        // The first cut, from cam[0] to cam[1]. Every later cut follows the same off-then-on
        // pattern.
        cam[0].SetActive(false);
        cam[1].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mrs. roffleburger";
        subText.text = "Here is our exquisite bathroom.";
        mrsRofLine[0].Play();

        yield return new WaitForSeconds(3);
        cam[1].SetActive(false);
        cam[2].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandDance");
        nameText.text = "mathias";
        subText.text = "Magnificent!";
        matLine[0].Play();

        yield return new WaitForSeconds(1.5f);
        cam[2].SetActive(false);
        cam[3].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        mrRof.GetComponent<Animator>().Play("StandWave");
        // mrRof turns to yaw 45 for the wave shot, then to 90 in the next step.
        mrRof.transform.eulerAngles = new Vector3(0, 45, 0);
        nameText.text = "mr. roffleburger";
        subText.text = "our cat weex moo moo over here has a hot temper.";
        mrRofLine[0].Play();

        yield return new WaitForSeconds(3f);       
        cam[3].SetActive(false);
        cam[4].SetActive(true);
        mrRof.transform.eulerAngles = new Vector3(0, 90, 0);
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "So if he's ever trying to tick you off.";
        mrRofLine[1].Play();

        yield return new WaitForSeconds(2.2f);       
        cam[4].SetActive(false);
        cam[5].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "Just give him a good squirt with that spray bottle.";
        mrRofLine[2].Play();

        yield return new WaitForSeconds(2.3f);       
        cam[5].SetActive(false);
        cam[6].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "And if there's nothing left, just fill it up again with water from the toilet.";
        mrRofLine[3].Play();

        yield return new WaitForSeconds(3.8f);       
        // The cut goes from cam[6] back to cam[4], reusing an earlier angle for the cat's
        // outburst.
        cam[6].SetActive(false);
        cam[4].SetActive(true);
        weexmoo.GetComponent<Animator>().Play("CatMad");
        weexRoar.Play();
        nameText.text = "weex moo moo";
        subText.text = "don't screw with me, boy!";
        // The cat faces yaw -180 while mad and is turned to -90 three seconds later when it lies
        // back down.
        weexmoo.transform.eulerAngles = new Vector3(0, -180, 0);

        yield return new WaitForSeconds(3f);
        weexmoo.transform.eulerAngles = new Vector3(0, -90, 0);
        cam[4].SetActive(false);
        cam[2].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandIdle");
        mathias.GetComponent<Animator>().Play("StandTalk");
        weexmoo.GetComponent<Animator>().Play("CatLie");
        matLine[1].Play();
        nameText.text = "mathias";
        subText.text = "Where did he come from?";

        yield return new WaitForSeconds(2f);
        cam[2].SetActive(false);
        cam[1].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandIdle");
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mrs. roffleburger";
        subText.text = "We don't even know.";
        mrsRofLine[1].Play();

        yield return new WaitForSeconds(2f);
        cam[1].SetActive(false);
        cam[0].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "He just showed up one day and was like";
        mrsRofLine[2].Play();

        yield return new WaitForSeconds(2f);
        cam[0].SetActive(false);
        cam[1].SetActive(true);
        nameText.text = "mrs. roffleburger";
        subText.text = "\"what up my dudes can I crash here?\"";
        mrsRofLine[3].Play();

        yield return new WaitForSeconds(2f);
        cam[1].SetActive(false);
        cam[3].SetActive(true);
        nameText.text = "mr. roffleburger";
        subText.text = "And we were like uh huh.";
        mrRofLine[4].Play();

        yield return new WaitForSeconds(2f);
        cam[3].SetActive(false);
        cam[2].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandTalk");
        matLine[2].Play();
        nameText.text = "mathias";
        subText.text = "Well I will be bahooned.";

        yield return new WaitForSeconds(2f);
        cam[2].SetActive(false);
        cam[1].SetActive(true);
        mathias.GetComponent<Animator>().Play("StandIdle");
        nameText.text = "mrs. roffleburger";
        subText.text = "Lets head to the garage.";
        mrsRofLine[4].Play();
        mrsRof.GetComponent<Animator>().Play("StandTalk");


        yield return new WaitForSeconds(1.8f);
        // Captions are cleared for the walk, which has no dialogue.
        nameText.text = "";
        subText.text = "";
        cam[1].SetActive(false);
        cam[7].SetActive(true);
        // The characters are lined up on x 435.5, y 52, with mathias at z 495 between mrsRof at
        // 490 and mrRof at 500. Equal speeds keep the 5-unit spacing during the walk.
        mathias.transform.position = new Vector3(435.5f, 52, 495);
        mrRof.transform.position = new Vector3(435.5f, 52, 500);
        mrsRof.transform.position = new Vector3(435.5f, 52, 490);
        // Yaw 0 makes each character's local forward world +z, while the cat at yaw 90 moves along
        // world +x.
        mrRof.transform.eulerAngles = new Vector3(0, 0, 0);
        mrsRof.transform.eulerAngles = new Vector3(0, 0, 0);
        mathias.transform.eulerAngles = new Vector3(0, 0, 0);
        weexmoo.transform.eulerAngles = new Vector3(0, 90, 0);
        mrRof.GetComponent<Animator>().Play("Walk");
        mrsRof.GetComponent<Animator>().Play("Walk");
        mathias.GetComponent<Animator>().Play("Walk");
        weexmoo.GetComponent<Animator>().Play("CatTrot");
        // IsMoving stays true while the cat trots and is set back to false before it lies down.
        weexmoo.GetComponent<Animator>().SetBool("IsMoving", true);
        // The characters then walk for the remaining 5.3 s (1.3 + 1 + 2.2 + 0.4 + 0.4), about 21.2
        // units at 4 per second. The cat moves for 2.3 s, about 6.9 units at 3 per second.
        charMove = true;
        catMove = true;
        yield return new WaitForSeconds(1.3f);
        doorOpen.Play();
        door[2].GetComponent<Animation>().Play("DoorLeftOpen");
        door[3].GetComponent<Animation>().Play("DoorRightOpen");
        yield return new WaitForSeconds(1f);
        // Only the cat stops here; charMove stays true, so the characters keep walking.
        catMove = false;
        weexmoo.GetComponent<Animator>().SetBool("IsMoving", false);
        weexmoo.GetComponent<Animator>().Play("CatLie");
        yield return new WaitForSeconds(2.2f);
        door[2].GetComponent<Animation>().Play("DoorLeftClose");
        door[3].GetComponent<Animation>().Play("DoorRightClose");
        yield return new WaitForSeconds(0.4f);
        doorClose.Play();
        yield return new WaitForSeconds(0.4f);
        // Deactivating this GameObject stops the coroutine and Update, which ends the walk. Any
        // script on scene5 that has not started yet gets its Start call when scene5 becomes
        // active.
        gameObject.SetActive(false);
        scene5.SetActive(true);


    }

}
