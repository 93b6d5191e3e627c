/*
 * Plays the opening cutscene. Start runs one coroutine that, on fixed waits, cuts between seven
 * camera objects, animates the two door halves, plays each spoken line with its subtitle and
 * drives the three characters' animators. For the walk-in it sets charMove, which makes Update
 * move all three forward. It then clears the flag, deactivates this object and activates scene2 to
 * hand over the next part, and the skip object appears 4.5 seconds in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutScene1 : MonoBehaviour
{
    public Text subText, nameText;
    public GameObject mathias, mrRof, mrsRof;
    public AudioSource[] matLine, mrRofLine, mrsRofLine;
    public AudioSource doorKnock, doorOpen, doorClose;
    public GameObject[] cam, door;
    // 0 = titleCam, 1 = mathiasCam, 2 = speakOpen, 3 = mrsTalkCam, 4 = matTalk1, 5 = mrTalk, 6 = walkCam
    bool charMove;
    public GameObject scene2, skip;

    void Start()
    {
        StartCoroutine(TutSequence());
    }

    void Update()
    {
        if(charMove == true)
        {
            mathias.gameObject.transform.Translate (Vector3.forward * 4f * Time.deltaTime);
            mrRof.gameObject.transform.Translate (Vector3.forward * 4f * Time.deltaTime);
            mrsRof.gameObject.transform.Translate (Vector3.forward * 4f * Time.deltaTime);
        }
    }

    IEnumerator TutSequence()
    {
        yield return new WaitForSeconds(3f);
        doorKnock.Play();
        yield return new WaitForSeconds(1.5f);
        // The skip control becomes available only after the opening knock.
        skip.SetActive(true);
        cam[0].SetActive(false);
        cam[1].SetActive(true);
        yield return new WaitForSeconds(2f);
        cam[1].SetActive(false);
        cam[2].SetActive(true);
        // The hosts are placed in the doorway before the doors start opening.
        mrsRof.transform.position = new Vector3 (445.3f, 52f, 455f);
        mrRof.transform.position = new Vector3 (445.35f, 52f, 457f);
        doorOpen.Play();
        door[0].GetComponent<Animation>().Play("DoorLeftOpen");
        door[1].GetComponent<Animation>().Play("DoorRightOpen");
        yield return new WaitForSeconds(1.5f);
        cam[2].SetActive(false);
        cam[3].SetActive(true);
        // Talk and idle states are swapped so that only the current speaker plays StandTalk while
        // its subtitle shows.
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mrs. roffleburger";
        subText.text = "well hello there!";
        mrsRofLine[0].Play();
        yield return new WaitForSeconds(1.5f);
        nameText.text = "mrs. roffleburger";
        subText.text = "You must be mathias!";
        mrsRofLine[1].Play();
        yield return new WaitForSeconds(2f);
        cam[3].SetActive(false);
        cam[4].SetActive(true);
        nameText.text = "mathias";
        subText.text = "Yes i am.";
        matLine[0].Play();
        mathias.GetComponent<Animator>().Play("StandTalk");
        yield return new WaitForSeconds(1.5f);
        nameText.text = "mathias";
        subText.text = "And both of you must be Mr and Mrs Roffleburger.";
        matLine[1].Play();
        yield return new WaitForSeconds(3f);
        cam[4].SetActive(false);
        cam[5].SetActive(true);
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        mrRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mr. roffleburger";
        subText.text = "Yes indeed. It's a pleasure to meet you Mathias!";
        mrRofLine[0].Play();
        yield return new WaitForSeconds(3f);
        cam[5].SetActive(false);
        // Reuses camera 3, the shot from the first exchange, for the final line.
        cam[3].SetActive(true);
        mrRof.GetComponent<Animator>().Play("StandIdle");
        mrsRof.GetComponent<Animator>().Play("StandTalk");
        nameText.text = "mrs. roffleburger";
        subText.text = "Please make yourself home to our lovely cabin.";
        mrsRofLine[2].Play();
        yield return new WaitForSeconds(3f);
        cam[3].SetActive(false);
        cam[6].SetActive(true);
        nameText.text = "";
        subText.text = "";
        mathias.GetComponent<Animator>().Play("Walk");
        mrRof.GetComponent<Animator>().Play("Walk");
        mrsRof.GetComponent<Animator>().Play("Walk");
        // Translate moves along each object's own forward axis, so these yaw values set the hosts'
        // walking direction; mathias keeps its current rotation.
        mrRof.transform.eulerAngles = new Vector3(0, -90, 0);
        mrsRof.transform.eulerAngles = new Vector3(0, -90, 0);
        charMove = true;
        // Mathias is moved to its walk start in the same frame that charMove turns on.
        mathias.transform.position = new Vector3 (451.39f, 52f, 456.19f);
        yield return new WaitForSeconds(3f);
        door[0].GetComponent<Animation>().Play("DoorLeftClose");
        door[1].GetComponent<Animation>().Play("DoorRightClose");
        yield return new WaitForSeconds(0.4f);
        doorClose.Play();
        yield return new WaitForSeconds(0.2f);
        // Motion stops 0.6 seconds after the close animations start, just after the close sound.
        charMove = false;
        mrsRof.GetComponent<Animator>().Play("StandIdle");
        mrRof.GetComponent<Animator>().Play("StandIdle");
        mathias.GetComponent<Animator>().Play("StandIdle");
        yield return new WaitForSeconds(0.2f);
        // Deactivating this object stops its Update, so no further movement happens, and scene2
        // takes over.
        gameObject.SetActive(false);
        scene2.SetActive(true);
        gameObject.SetActive(false);
        scene2.SetActive(true);
    }
}
