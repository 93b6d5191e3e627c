/*
 * Plays the final ride-off. After a voice line and the motor sound, it sets canMove so Update
 * drives mathias forward, then fades out and loads scene 11 about 11.5 s after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndScript2 : MonoBehaviour
{
    public GameObject mathias;
    public GameObject spiral;
    public GameObject motorcycle;
    public GameObject loading;

    public AudioSource ohYeah;
    public AudioSource motorsound;
    public GameObject fadeOut;
    private bool canMove;

    void Start()
    {
      StartCoroutine(EndSequence());
    }

    void Update(){
      if(canMove == true){
        // Translate works in local space, so at 25 units per second the 7 s of movement covers
        // about 175 units along mathias' facing.
        mathias.transform.Translate(Vector3.forward*25*Time.deltaTime);
      }
    }

    IEnumerator EndSequence(){
      mathias.GetComponent<Animator>().Play("SitIdle");
      ohYeah.Play();
      yield return new WaitForSeconds(1f);
      motorsound.Play();
      spiral.GetComponent<Animation>().Play("SpiralAnim2");
      yield return new WaitForSeconds(1f);
      canMove = true;
      yield return new WaitForSeconds(7f);
      fadeOut.GetComponent<Animation>().Play("FadeOutAnim");
      yield return new WaitForSeconds(2f);
      loading.SetActive(true);
      yield return new WaitForSeconds(.5f);
      SceneManager.LoadScene(11);
    }
}
