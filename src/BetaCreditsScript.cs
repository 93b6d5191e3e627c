/*
 * Plays a timed credits sequence when the scene starts and then returns to scene 0, and also
 * offers a skip path to the same scene. CreditsSequence swaps the message on one Text between
 * fade-in and fade-out clips on bigCredObj. It then shows the credits panel and skip button, and
 * after a fixed wait it stops the music and loads the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BetaCreditsScript : MonoBehaviour
{
    public Text bigCredits;
    public GameObject fadeOut;
    public GameObject skipButton;
    public GameObject bigCredObj;
    public GameObject creditsPanel;
    public GameObject tarling;
    public GameObject loading;

    public AudioSource fart;
    public AudioSource music;
    void Start()
    {
      StartCoroutine(CreditsSequence());
    }

    /// <summary>
    /// Called from the skip button. CreditsSequence is not stopped, so whichever coroutine reaches
    /// LoadScene first is the one that loads scene 0.
    /// </summary>
    public void SkipCredits(){
      fadeOut.SetActive(true);
      StartCoroutine(LoadMenu());
    }

    IEnumerator CreditsSequence()
    {
      yield return new WaitForSeconds(1f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "thank you for playing the feline shenanigans beta!";
      yield return new WaitForSeconds(3f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(2.5f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "designed and developed by alex grey (pixel harbor)";
      yield return new WaitForSeconds(3f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(2.5f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "be sure to play the full game when it comes out :)";
      yield return new WaitForSeconds(3f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(1f);
      // Reached 16 s after Start, the sum of the waits above (1+3+2.5+3+2.5+3+1).
      skipButton.SetActive(true);
      creditsPanel.SetActive(true);

      yield return new WaitForSeconds(45f);
      skipButton.SetActive(false);
      yield return new WaitForSeconds(4f);
      // The skip button has already been hidden for 4 s at this point. Left unskipped, the scene
      // loads about 66 s after Start.
      music.Stop();
      tarling.SetActive(true);
      fart.Play();
      yield return new WaitForSeconds(1f);
      SceneManager.LoadScene(0);
    }

    IEnumerator LoadMenu(){
      yield return new WaitForSeconds(2.5f);
      loading.SetActive(true);
      yield return new WaitForSeconds(.5f);
      SceneManager.LoadScene(0);

    }
}
