/*
 * Works as an ammo refill point. The player's body entering shows a prompt. The InterBox collider
 * entering refills sprayAmmo to 5, plays a flush and starts a 5-second cooldown. During the
 * cooldown both the BoxCollider and canFlush are off, so neither branch can fire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToiletTrigger : MonoBehaviour
{
    public GameObject interactPropmt;
    public Text interactText;
    public AudioSource toiletFlush;
    public GameObject player;
    public bool canFlush = true;

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player" && canFlush == true)
        {
            interactPropmt.SetActive(true);
            interactText.text = "collect ammo";
            
        }

        if(other.tag == "InterBox" && canFlush == true)
        {
            interactPropmt.SetActive(false);
            interactText.text = ("");
            player.GetComponent<SprayFire>().sprayAmmo = 5;
            toiletFlush.Play();
            StartCoroutine(ToiletFlush());
        }
    }

    /// <summary>
    /// Clears the prompt when any collider leaves, not only the player.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        interactPropmt.SetActive(false);
        interactText.text = ("");
    }

    IEnumerator ToiletFlush()
    {
        GetComponent<BoxCollider>().enabled = false;
        canFlush = false;
        yield return new WaitForSeconds(5);
        canFlush = true;
        GetComponent<BoxCollider>().enabled = true;
    }
}
