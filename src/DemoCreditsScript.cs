/*
 * Plays the demo credits. Three messages fade in and out on one Text, then the credits panel and
 * skip button appear for 45 s. Afterwards the music stops, a sound plays and scene 0 loads.
 * SkipCredits instead fades out, shows a loading object and loads the same scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DemoCreditsScript : MonoBehaviour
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
    /// The running CreditsSequence is not stopped here, so its own LoadScene can still fire first
    /// if it is further along.
    /// </summary>
    public void SkipCredits(){
      fadeOut.SetActive(true);
      StartCoroutine(LoadMenu());
    }

    IEnumerator CreditsSequence()
    {
      yield return new WaitForSeconds(1f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "thank you for playing the feline shenanigans demo!";
      yield return new WaitForSeconds(3f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(2.5f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "designed and developed by alex grey (pixel harbor)";
      yield return new WaitForSeconds(3f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(2.5f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "if you liked this demo, be sure to play the full game :)";
      // This message holds for 5 s instead of 3 s, so the panel appears 18 s after Start.
      yield return new WaitForSeconds(5f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(1f);
      skipButton.SetActive(true);
      creditsPanel.SetActive(true);

      yield return new WaitForSeconds(45f);
      skipButton.SetActive(false);
      yield return new WaitForSeconds(4f);
      music.Stop();
      tarling.SetActive(true);
      fart.Play();
      yield return new WaitForSeconds(1f);
      // Left unskipped, scene 0 loads at about 68 s (18 + 45 + 4 + 1).
      SceneManager.LoadScene(0);
    }

    IEnumerator LoadMenu(){
      yield return new WaitForSeconds(2.5f);
      loading.SetActive(true);
      yield return new WaitForSeconds(.5f);
      SceneManager.LoadScene(0);

    }
}
