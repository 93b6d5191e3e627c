/*
 * Swaps fire effects when water spray particles hit this object: the new effects turn on at once,
 * the sound and a Steam achievement follow, and a coroutine switches the old effects off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireTrigger : MonoBehaviour
{
    //particles ref
    public GameObject[] particle;
    public GameObject[] particle2;
    //sound
    public AudioSource fireWoosh;

    void OnParticleCollision(GameObject other)
    {
        // Both particle arrays need at least five entries, since indices 0 to 4 are used directly.
        if(other.tag == "WaterSpray")
        {
            //Disable old particles
            StartCoroutine(DisOldPart());

            //Activate new particles
            particle2[0].SetActive(true);
            particle2[1].SetActive(true);
            particle2[2].SetActive(true);
            particle2[3].SetActive(true);
            particle2[4].SetActive(true);

            //sound
            fireWoosh.Play();

            //Achievement
            Steamworks.Data.Achievement ach_FIRE = new Steamworks.Data.Achievement("ACH_FIRE");
            ach_FIRE.Trigger();
        }
    }

    /// <summary>
    /// Old effects go off half a second after the new ones appear, so they overlap briefly; this
    /// object is then deactivated, which ends its collision handling.
    /// </summary>
    IEnumerator DisOldPart()
    {
        yield return new WaitForSeconds(0.5f);
        particle[0].SetActive(false);
        particle[1].SetActive(false);
        particle[2].SetActive(false);
        particle[3].SetActive(false);
        particle[4].SetActive(false);

        gameObject.SetActive(false);
    }
}
