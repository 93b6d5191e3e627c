/*
 * Runs a chasing cat whose NavMeshAgent heads for the player every frame. Water-spray particle
 * hits lower weexHealth and flash a hitmarker. At zero health the cat collapses, disables its
 * colliders and despawns after a poof. Touching the player ends the game through
 * DoorOpen.playerDead. Speed zones slow the cat from 15 to 7, and round end or player death stops
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class WeexScript : MonoBehaviour
{
    private NavMeshAgent catAgent;

    public GameObject player;
    public GameObject weexCam;
    public GameObject gameOverSeq;
    public GameObject weexmoo;
    public AudioSource weexRoar;
    public AudioSource weexMoan;
    public AudioSource weexOof;
    public float weexHealth;
    public int StatusCheck;

    public GameObject hitmarker;
    public Vector3 offset;
    public GameObject poof;
    public AudioSource poofSound;
    /// <summary>
    /// Each spray particle collision takes 1.4 health. With weexHealth at 3 that is three hits,
    /// leaving 1.6, then 0.2, then -1.2.
    /// </summary>
    private void OnParticleCollision(GameObject other)
    {
        if (other.tag == ("WaterSpray"))
        {
            weexHealth -= 1.4f;
            weexOof.Play();
            StartCoroutine(HitMarked());
            
        }
    }




    void Start()
    {
        catAgent = GetComponent<NavMeshAgent>();
        GetComponent<Animator>().SetBool("IsMoving", true);
        
    }

    void Update()
    {
        catAgent.SetDestination(player.transform.position);

        // StatusCheck moves from 0 to 2, so the collapse and WeexDis start only once.
        if (weexHealth <= 0 && StatusCheck == 0)
        {
            StatusCheck = 2;
            GetComponent<Animator>().Play("CatCollapse");
            GetComponent<Animator>().SetBool("IsMoving", false);
            foreach (Collider go in GetComponents<Collider>())
            {
                go.enabled = false;
            }
            weexMoan.Play();
            GetComponent<NavMeshAgent>().speed = 0;
            StartCoroutine(WeexDis());
        }

        // At round end the cat collapses in place, repeated each frame, without WeexDis, so it is
        // not despawned.
        if(TimeScript.timesUp == true)
        {
            GetComponent<Animator>().Play("CatCollapse");
            GetComponent<Animator>().SetBool("IsMoving", false);
            foreach (Collider go in GetComponents<Collider>())
            {
                go.enabled = false;
            }
            
            GetComponent<NavMeshAgent>().speed = 0;
        }

        if(DoorOpen.playerDead == true)
        {
            GetComponent<NavMeshAgent>().speed = 0;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == ("Player"))
        {
            DoorOpen.playerDead = true;
            player.SetActive(false);
            weexCam.SetActive(true);
            gameObject.GetComponent<Animator>().Play("CatScare");
            weexRoar.Play();
            gameObject.GetComponent<NavMeshAgent>().speed = 0;
            gameOverSeq.SetActive(true);
        }

        // Speed changes only while health is above zero, so a zone cannot set speed again on a
        // collapsed cat.
        if (other.tag == ("SpeedZone") && weexHealth > 0)
        {
            GetComponent<NavMeshAgent>().speed = 7;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == ("SpeedZone") && weexHealth > 0)
        {
            GetComponent<NavMeshAgent>().speed = 15;
        }
    }

    IEnumerator WeexDis()
    {
        yield return new WaitForSeconds(3);
        Instantiate(poof, weexmoo.transform.position + offset, Quaternion.identity);
        poofSound.Play();
        yield return new WaitForSeconds(0.1f);
        weexmoo.SetActive(false);
        CatSpawner.weexIsSpawn = false;
    }

    /// <summary>
    /// Each hit starts its own 0.3-second flash, so with overlapping hits the first flash to finish
    /// hides the marker.
    /// </summary>
    IEnumerator HitMarked()
    {
        hitmarker.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        hitmarker.SetActive(false);
    }

}
