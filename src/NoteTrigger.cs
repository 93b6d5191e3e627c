/*
 * Shows a note with an opening animation while the player stands in this trigger. On exit it plays
 * a closing animation and hides the note 0.5 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NoteTrigger : MonoBehaviour
{
    public GameObject note;
    public AudioSource pageSound;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // This cancels a pending DisNote, so a quick re-entry is not hidden by the earlier
            // exit.
            StopAllCoroutines();
            note.SetActive(true);
            note.GetComponent<Animation>().Play("PauseAnim");
            pageSound.Play();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            StartCoroutine(DisNote());
        }
    }

    IEnumerator DisNote()
    {
        note.GetComponent<Animation>().Play("PauseAnim2");
        pageSound.Play();
        yield return new WaitForSeconds(0.5f); 
        note.SetActive(false);
    }
}
