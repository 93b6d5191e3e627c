/*
 * Plays a one-shot cutscene. Start launches a coroutine that, on fixed waits, switches among five
 * camera objects, plays animator states, voice and effect clips and subtitle lines, then shows
 * loading and loads build index 12. Update moves koobu forward while catMove is set, and it pins
 * mathias to one position every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ThaiSequence : MonoBehaviour
{
    public Text nameText, subText;
    /// <summary>
    /// Read by Update; the coroutine holds it true for 5 seconds, about 10 units of travel at 2
    /// units per second.
    /// </summary>
    bool catMove;
    public GameObject koobu;
    public GameObject mathias;
    public GameObject[] cam;
    public GameObject loading, drink;
    public AudioSource[] matline;
    public AudioSource meow, explode;
    public GameObject blackScreen;
    public AudioSource burp, slurp, aww;

    void Start()
    {
        StartCoroutine(EndSequence());
    }

    void Update()
    {
        if(catMove == true)
        {
            koobu.gameObject.transform.Translate (Vector3.forward * 2f * Time.deltaTime);
        }

        if(catMove == false)
        {
            koobu.gameObject.transform.Translate (Vector3.forward * 0f * Time.deltaTime);
        }
        // Overwritten every frame, so this character stays at this spot whatever its animations
        // do.
        mathias.gameObject.transform.position = new Vector3 (-149.28f, 1.73f, 169.5f);
    }

    IEnumerator EndSequence()
    {
        yield return new WaitForSeconds(3.5f);
        cam[0].SetActive(false);
        cam[1].SetActive(true);
        mathias.GetComponent<Animator>().Play("SitDrink");
        yield return new WaitForSeconds(1.7f);
        slurp.Play();
        yield return new WaitForSeconds(0.5f);
        // Slows the drinking animation to 30 percent; the speed returns to 1 when SitDis starts.
        mathias.GetComponent<Animator>().speed = 0.3f;
        yield return new WaitForSeconds(3.2f);
        matline[0].Play();
        nameText.text = "mathias";
        subText.text = "Ahhh now this is the good life.";
        yield return new WaitForSeconds(1.6f);
        nameText.text = "";
        subText.text = "";
        cam[1].SetActive(false);
        cam[2].SetActive(true);
        // The cat is placed at its start point before trotting, because Update moves it from
        // wherever it currently is.
        koobu.transform.position = new Vector3 (-148.8f, 1.46f, 181.1f);
        koobu.GetComponent<Animator>().Play("CatTrot");
        catMove = true;
        yield return new WaitForSeconds(5f);
        koobu.GetComponent<Animator>().Play("SitIdle");
        catMove = false;
        yield return new WaitForSeconds(0.5f);
        cam[2].SetActive(false);
        cam[3].SetActive(true);
        meow.Play();
        koobu.GetComponent<Animator>().Play("CatMeow");
        nameText.text = "koobu";
        subText.text = "What goes around comes around poop head!";
        yield return new WaitForSeconds(2.5f);
        // The drink object is hidden at the same moment the sitting animation changes.
        drink.SetActive(false);
        mathias.GetComponent<Animator>().Play("SitDis");
        mathias.GetComponent<Animator>().speed = 1f;
        cam[3].SetActive(false);
        cam[4].SetActive(true);
        nameText.text = "mathias";
        subText.text = "OH COME ON!";
        matline[1].Play();
        yield return new WaitForSeconds(2f);
        nameText.text = "";
        subText.text = "";
        blackScreen.SetActive(true);
        explode.Play();
        yield return new WaitForSeconds(3f);
        aww.Play();
        yield return new WaitForSeconds(2.5f);
        loading.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(12);
    }
}
