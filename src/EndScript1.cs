/*
 * Runs a scripted ending cutscene as a single coroutine. It switches between camera objects in the
 * cam array and plays door clips, animator states and voice lines for three characters. It writes
 * each speaker's name and subtitle into two Text fields, with timed waits between steps. Update
 * fixes the three characters' facing every frame. At the end it plays a spiral transition,
 * activates scene2 and deactivates its own GameObject, which passes the ending on to scene2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndScript1 : MonoBehaviour
{
    public Text subText;
    public Text nameText;
    public GameObject mathias;
    public GameObject mrsRof;
    public GameObject mrRof;
    public GameObject[] door;
    public GameObject[] cam;
    public GameObject creamsicle;
    public GameObject spiral;
    public GameObject cash;
    public GameObject matCash;
    public GameObject camCash;
    public GameObject scene2;

    public GameObject skipEnd;

    public AudioSource doorOpen;
    public AudioSource doorClose;
    public AudioSource[] matLine;
    public AudioSource[] mrRoflLine;
    public AudioSource[] mrsRoflLine;
    public AudioSource creamMeow;
    void Start()
    {
      StartCoroutine(EndSequence());
      // WaitForSeconds counts scaled time, so if timeScale were 0 the sequence would stall at its
      // first wait. Setting it here works because it happens before any wait has elapsed.
      Time.timeScale = 1;
    }

    void Update(){
      // Runs every frame and overrides any rotation the animations apply, so each character keeps
      // a fixed yaw.
      mathias.transform.eulerAngles = new Vector3(0,65,0);
      mrsRof.transform.eulerAngles = new Vector3(0,-122,0);
      mrRof.transform.eulerAngles = new Vector3(0,-90,0);
    }

    IEnumerator EndSequence(){

      yield return new WaitForSeconds(3f);

      // Each cut deactivates the current camera before activating the next one. cam needs six
      // elements (0-5), door needs two, matLine six, and each of the two Rof line arrays three.
      cam[0].SetActive(false);
      cam[1].SetActive(true);

      door[0].GetComponent<Animation>().Play("DoorLeftOpen");
      door[1].GetComponent<Animation>().Play("DoorRightOpen");
      doorOpen.Play();

      // Places the two characters at fixed world positions as the doors open.
      mrRof.transform.position = new Vector3(445,52,453);
      mrsRof.transform.position = new Vector3(445,52,457);

      yield return new WaitForSeconds(1.5f);

      // The skip control appears 4.5 s in and is hidden again just before the spiral at the end.
      skipEnd.SetActive(true);

      cam[1].SetActive(false);
      cam[4].SetActive(true);

      door[0].GetComponent<Animation>().Play("DoorLeftClose");
      door[1].GetComponent<Animation>().Play("DoorRightClose");

      yield return new WaitForSeconds(.5f);

      doorClose.Play();

      yield return new WaitForSeconds(1f);

      cam[4].SetActive(false);
      cam[1].SetActive(true);

      mathias.GetComponent<Animator>().Play("StandTalk");
      matLine[0].Play();

      nameText.text = "mathias";
      subText.text = "Welcome back home Mr. and Mrs. Roffleburger!";

      yield return new WaitForSeconds(2.5f);

      cam[1].SetActive(false);
      cam[2].SetActive(true);

      mathias.GetComponent<Animator>().Play("StandIdle");
      mrsRof.GetComponent<Animator>().Play("StandTalk");

      nameText.text = "Mrs. RoffleBurger";
      subText.text = "I'm glad to see that you're still in one piece.";
      mrsRoflLine[0].Play();

      yield return new WaitForSeconds(3f);

      cam[2].SetActive(false);
      cam[3].SetActive(true);

      mrsRof.GetComponent<Animator>().Play("StandIdle");
      mrRof.GetComponent<Animator>().Play("StandTalk");

      nameText.text = "Mr. RoffleBurger";
      subText.text = "Hopefully the cats weren't too mean to you?";
      mrRoflLine[0].Play();


      yield return new WaitForSeconds(2.5f);

      cam[3].SetActive(false);
      cam[1].SetActive(true);

      matLine[1].Play();
      nameText.text = "mathias";
      subText.text = "Oh you have no idea haha.";

      mathias.GetComponent<Animator>().Play("Laugh");

      yield return new WaitForSeconds(2.5f);

      cam[1].SetActive(false);
      cam[2].SetActive(true);
      mathias.GetComponent<Animator>().Play("StandIdle");


      cash.SetActive(true);

      nameText.text = "Mrs. RoffleBurger";
      subText.text = "Well now I guess I owe you this.";
      mrsRoflLine[1].Play();
      mrsRof.GetComponent<Animator>().Play("ShakeHand");
      yield return new WaitForSeconds(1.15f);
      cam[2].SetActive(false);
      camCash.SetActive(true);
      nameText.text = "";
      subText.text = "";
      // Slows the handshake animation to a fifth of its speed for the 1.5 s cash close-up, then
      // restores it.
      mrsRof.GetComponent<Animator>().speed = .2f;
      yield return new WaitForSeconds(1.5f);
      mrsRof.GetComponent<Animator>().speed = 1f;
      cash.SetActive(false);
      camCash.SetActive(false);
      cam[1].SetActive(true);
      mrsRof.GetComponent<Animator>().Play("StandIdle");
      mrRof.GetComponent<Animator>().Play("StandIdle");
      mathias.GetComponent<Animator>().Play("Thank");
      matLine[2].Play();
      nameText.text = "mathias";
      subText.text = "Thank you very kindly Mr and Mrs Roffle Burger.";
      // matCash stays visible through the following lines until the creamsicle cut is over.
      matCash.SetActive(true);

      yield return new WaitForSeconds(3f);

      cam[1].SetActive(false);
      cam[4].SetActive(true);
      mathias.GetComponent<Animator>().Play("StandTalk");
      matLine[3].Play();
      nameText.text = "mathias";
      subText.text = "Your generocity is very much appreciated.";

      yield return new WaitForSeconds(2.5f);

      cam[4].SetActive(false);
      cam[3].SetActive(true);
      mathias.GetComponent<Animator>().Play("StandIdle");
      mrRof.GetComponent<Animator>().Play("StandTalk");
      nameText.text = "Mr. RoffleBurger";
      subText.text = "We are supremely greatful for your courage and bravery Mr Schultz.";
      mrRoflLine[1].Play();

      yield return new WaitForSeconds(4f);

      cam[3].SetActive(false);
      cam[2].SetActive(true);
      mrRof.GetComponent<Animator>().Play("StandIdle");
      mrsRof.GetComponent<Animator>().Play("StandTalk");
      nameText.text = "Mrs. RoffleBurger";
      subText.text = "Isn't that right creamsicle?";
      mrsRoflLine[2].Play();

      yield return new WaitForSeconds(2f);

      cam[2].SetActive(false);
      cam[5].SetActive(true);
      mrRof.GetComponent<Animator>().Play("StandIdle");
      mrsRof.GetComponent<Animator>().Play("StandTalk");
      nameText.text = "creamsicle";
      subText.text = "yeah whatever.";
      creamsicle.GetComponent<Animator>().Play("CatMeow");
      // Creamsicle's rotation is set directly here because Update does not fix its facing.
      creamsicle.transform.eulerAngles = new Vector3(0,60,0);
      creamMeow.Play();

      yield return new WaitForSeconds(2f);

      creamsicle.GetComponent<Animator>().Play("CatLie");
      creamsicle.transform.eulerAngles = new Vector3(0,135,0);
      cam[5].SetActive(false);
      cam[1].SetActive(true);
      matCash.SetActive(false);
      mathias.GetComponent<Animator>().Play("StandTalk");
      mrsRof.GetComponent<Animator>().Play("StandIdle");
      matLine[4].Play();
      nameText.text = "mathias";
      subText.text = "Well if you will exsqueeze me.";

      yield return new WaitForSeconds(2f);

      cam[1].SetActive(false);
      cam[4].SetActive(true);
      matLine[5].Play();
      nameText.text = "mathias";
      subText.text = "I'm gonna go spoil myself with a lavish vacation to Thailand.";
      mathias.GetComponent<Animator>().Play("ChikDance");

      yield return new WaitForSeconds(3.5f);

      cam[4].SetActive(false);
      cam[3].SetActive(true);
      mrRof.GetComponent<Animator>().Play("StandDance");
      // A speed of 2 doubles the dance, and it is not set back before this object is deactivated.
      mrRof.GetComponent<Animator>().speed = 2f;
      nameText.text = "Mr. RoffleBurger";
      subText.text = "Sounds like fun, you definitely desrved it!";
      mrRoflLine[2].Play();

      yield return new WaitForSeconds(3f);

      skipEnd.SetActive(false);
      nameText.text = "";
      subText.text = "";
      spiral.GetComponent<Animation>().Play("SpiralAnim");

      yield return new WaitForSeconds(2f);
      scene2.SetActive(true);
      // Deactivating this GameObject stops both this coroutine and Update, so it has to be the
      // last step.
      gameObject.SetActive(false);


    }
}
