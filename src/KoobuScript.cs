/*
 * Drives a cat that uses its NavMesh agent to walk toward the barrel object and reacts to
 * triggers. Reaching the barrel activates a destruct sequence, and the player coming near shows a
 * pet prompt. An interaction box makes the cat lie down and purr, then vanish in a puff about 3 s
 * later. It reads static flags on DoorOpen and TimeScript, and it clears CatSpawner.koobuIsSpawn
 * when it disappears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class KoobuScript : MonoBehaviour
{
    private NavMeshAgent catAgent;

    public GameObject destructSequence;
    public GameObject barrel;

    public GameObject petPrompt;

    public GameObject koobu;

    public AudioSource catPur;

    public Text promptText;

    //ANIM SPAWN
    public Vector3 offset;
    public GameObject poof;
    public AudioSource poofSound;

    void Start()
    {
        catAgent = GetComponent<NavMeshAgent>();
        // The walk animation is switched on here because the agent starts moving straight away.
        koobu.GetComponent<Animator>().SetBool("IsMoving", true);
    }

    // Update is called once per frame
    void Update()
    {
        // The destination is refreshed on each frame, so the cat still follows the barrel if it
        // moves.
        catAgent.SetDestination(barrel.transform.position);

        if (DoorOpen.playerDead == true)
        {
            // With the barrel collider disabled, the cat can no longer trigger the destruct
            // sequence once the player has died.
            barrel.GetComponent<BoxCollider>().enabled = false;
            koobu.GetComponent<NavMeshAgent>().speed = 0;
        }
    }

    /// <summary>
    /// The checks below are separate ifs, so a single trigger entry can run more than one of them.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        //BARREL
        if (other.tag == "Barrel")
        {
            destructSequence.SetActive(true);
            gameObject.SetActive(false);
        }

        //PLAYER NEARBY
        if (other.tag == "Player")
        {
            petPrompt.SetActive(true);
            promptText.text = "pet koobu";
        }

        //ENTERING INTER BOX
        if (other.tag == "InterBox")
        {
            // Turning off all of this object's colliders stops further trigger events, so the cat
            // cannot be petted twice or reach the barrel while lying down.
            foreach (Collider a in GetComponents<Collider>())
            {
                a.enabled = false;
            }

            koobu.GetComponent<NavMeshAgent>().speed = 0;
            catPur.Play();
            koobu.GetComponent<Animator>().Play("CatLie");
            koobu.GetComponent<Animator>().SetBool("IsMoving", false);
            StartCoroutine(KoobuDis());
        }

        //RUNNING OUT OF TIME
        if (TimeScript.timesUp == true)
        {
            // This branch runs for any trigger entry while time is up. It stops the cat like the
            // InterBox case does, but it starts no despawn.
            foreach (Collider a in GetComponents<Collider>())
            {
                a.enabled = false;
            }

            koobu.GetComponent<NavMeshAgent>().speed = 0;
            catPur.Play();
            koobu.GetComponent<Animator>().Play("CatLie");
            koobu.GetComponent<Animator>().SetBool("IsMoving", false);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            petPrompt.SetActive(false);
            promptText.text = "";
        }
    }

    IEnumerator KoobuDis()
    {
        yield return new WaitForSeconds(0.1f);
        petPrompt.SetActive(false);
        yield return new WaitForSeconds(2.9f);
        // After petting, the prompt hides at 0.1 s, the puff appears at 3.0 s and the cat hides at
        // 3.1 s.
        Instantiate(poof, koobu.transform.position + offset, Quaternion.identity);
        poofSound.Play();
        yield return new WaitForSeconds(0.1f);
        koobu.SetActive(false);
        CatSpawner.koobuIsSpawn = false;
    }
}
