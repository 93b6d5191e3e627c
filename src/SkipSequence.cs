/*
 * Handles a cutscene skip: hides the button, plays the fade-out animation, shows loading and then
 * loads the build index in skipNum, three scaled seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SkipSequence : MonoBehaviour
{
    public GameObject skipButton;
    public GameObject fadeOut;
    public GameObject loading;
    public int skipNum;

    public void LoadGame()
    {
        skipButton.SetActive(false);
        fadeOut.GetComponent<Animation>().Play("FadeOutAnim");
        StartCoroutine(LoadGameScene());
    }

    IEnumerator LoadGameScene()
    {
        yield return new WaitForSeconds(2f);
        loading.SetActive(true);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(skipNum);
    }
}
