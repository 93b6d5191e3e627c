/*
 * Plays the full-game credits. A series of messages fades in and out on one Text, then the credits
 * panel shows with a skip button for 45 s. A closing panel follows: three cat captions and a
 * message fade in, cat pictures fade in as that text fades out, and after a sound the game returns
 * to scene 0. SkipCredits leads to the same scene earlier, through a fade and a loading object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CreditsScript : MonoBehaviour
{
    public Text bigCredits;
    public GameObject fadeOut;
    public GameObject skipButton;
    public GameObject bigCredObj;
    public GameObject creditsPanel;
    public GameObject lovePanel;
    public GameObject[] catPic;
    public GameObject[] catText;
    public GameObject loveText;
    public GameObject tarling;
    public GameObject loading;

    public AudioSource fart;
    public AudioSource music;

    void Start()
    {
      StartCoroutine(CreditsSequence());
    }

    public void SkipCredits(){
      fadeOut.SetActive(true);
      StartCoroutine(LoadMenu());
    }

    IEnumerator CreditsSequence()
    {
      yield return new WaitForSeconds(1f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "thank you for playing feline shenanigans!";
      yield return new WaitForSeconds(3f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(2.5f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "designed and developed by alex grey (pixel harbor)";
      yield return new WaitForSeconds(3f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(2.5f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "special thanks to: ";
      // The thanks entries use a shorter 1.7 s hold and 1 s gap than the 3 s hold and 2.5 s gap of
      // the opening messages.
      yield return new WaitForSeconds(1.7f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(1f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "jamie cole";
      yield return new WaitForSeconds(1.7f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(1f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "robin marsh";
      yield return new WaitForSeconds(1.7f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(1f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "casey lund";
      yield return new WaitForSeconds(1.7f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(1f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeIn");
      bigCredits.text = "morgan vale hart";
      yield return new WaitForSeconds(3f);
      bigCredObj.GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(2.5f);
      // Reached about 28.3 s after Start, the sum of every wait above.
      skipButton.SetActive(true);
      creditsPanel.SetActive(true);

      yield return new WaitForSeconds(45f);
      skipButton.SetActive(false);
      lovePanel.SetActive(true);
      loveText.GetComponent<Animation>().Play("TextFadeIn");
      // catText and catPic must each hold at least three elements, since indices 0 to 2 are used
      // directly.
      catText[0].GetComponent<Animation>().Play("TextFadeIn");
      catText[1].GetComponent<Animation>().Play("TextFadeIn");
      catText[2].GetComponent<Animation>().Play("TextFadeIn");
      yield return new WaitForSeconds(8f);
      // After 8 s the pictures fade in at the same moment the captions and message fade out, so
      // the panel changes from text to images in one step.
      catPic[0].GetComponent<Animation>().Play("FadeInAnim");
      catPic[1].GetComponent<Animation>().Play("FadeInAnim");
      catPic[2].GetComponent<Animation>().Play("FadeInAnim");
      loveText.GetComponent<Animation>().Play("TextFadeOut");
      catText[0].GetComponent<Animation>().Play("TextFadeOut");
      catText[1].GetComponent<Animation>().Play("TextFadeOut");
      catText[2].GetComponent<Animation>().Play("TextFadeOut");
      yield return new WaitForSeconds(4f);
      music.Stop();
      tarling.SetActive(true);
      fart.Play();
      yield return new WaitForSeconds(1f);
      // Unskipped, this runs about 86.3 s after Start (28.3 + 45 + 8 + 4 + 1).
      SceneManager.LoadScene(0);
    }

    /// <summary>
    /// The skip path allows 2.5 s for the fade, shows the loading object, then loads scene 0 half a
    /// second later. CreditsSequence keeps running during this time.
    /// </summary>
    IEnumerator LoadMenu(){
      yield return new WaitForSeconds(2.5f);
      loading.SetActive(true);
      yield return new WaitForSeconds(.5f);
      SceneManager.LoadScene(0);

    }
}
