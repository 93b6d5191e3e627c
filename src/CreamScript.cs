using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Chases the player each frame. Being slowed or running out of time makes it collapse, and
/// touching the player ends the game.
/// </summary>
public class CreamScript : MonoBehaviour
{
    //set agent
    NavMeshAgent catAgent;
    
    //reference player
    public GameObject player;
    //reference cream cam
    public GameObject creamCam;
    //reference cream scream
    public AudioSource creamScream;
    //reference gameover screen
    public GameObject gameOverSeq;
    //reference cream
    public GameObject creamsicle;

    //Status Check
    int StatusCheck;

    //poof offset
    public Vector3 offset;
    //poof particle
    public GameObject poof;
    //poof audio
    public AudioSource poofSound;

    //pause
    public GameObject pauseMenu;

    // Start is called before the first frame update
    void Start()
    {
        //set agent
        catAgent = GetComponent<NavMeshAgent>();

        //move anim
        GetComponent<Animator>().SetBool("IsMoving", true);
    }

    // Update is called once per frame
    void Update()
    {
        //set destination to player
        catAgent.SetDestination(player.transform.position);

        //if slowed
        //statuscheck is set to 2 to prevent botched catspawn
        if (CreamTrigger.isTriggered == true && StatusCheck == 0)
        {
            StatusCheck = 2;
            //set speed to 0
            GetComponent<NavMeshAgent>().speed = 0f;
            //set anims and play collapse
            GetComponent<Animator>().SetBool("IsMoving", false);
            GetComponent<Animator>().Play("CatCollapse");

            //disable colliders to prevent damage
            foreach (Collider colli in GetComponents<Collider>())
            {
                colli.enabled = false;
            }

            //dissipate cream
            StartCoroutine(CreamDis());     
        }

        //prevent movement
        if (TimeScript.timesUp == true)
        {
            //set speed to 0
            GetComponent<NavMeshAgent>().speed = 0f;
            //set anims and play collapse
            GetComponent<Animator>().SetBool("IsMoving", false);
            GetComponent<Animator>().Play("CatCollapse");


            //disable colliders to prevent damage
            foreach (Collider colli in GetComponents<Collider>())
            {
                colli.enabled = false;
            }
        }

        //prevent movement
        if (DoorOpen.playerDead == true)
        {
            //set speed to 0
            GetComponent<NavMeshAgent>().speed = 0f;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            //set player dead
            DoorOpen.playerDead = true;
            //set player inactive, set cam active and play scare anim
            player.SetActive(false);
            creamCam.SetActive(true);
            gameObject.GetComponent<Animator>().Play("CatScare");
            //play sound
            creamScream.Play();
            //set speed
            GetComponent<NavMeshAgent>().speed = 0f;
            //play gameover
            gameOverSeq.SetActive(true);
            pauseMenu.SetActive(false);
        }

        //if speed zone and hasnt been slowed
        if (other.tag == "SpeedZone" && CreamTrigger.isTriggered == false)
        {
            //set speed up
            GetComponent<NavMeshAgent>().speed = 7f;
        }
    }

    //dissipate
    IEnumerator CreamDis()
    {
        //wait
        yield return new WaitForSeconds(2.5f);
        //poof
        Instantiate(poof, creamsicle.transform.position + offset, Quaternion.identity);
        poofSound.Play();
        //wait
        yield return new WaitForSeconds(0.1f);
        //deactivate cat
        creamsicle.SetActive(false);
        // Clearing both flags lets the spawner count down again and lets the next cream be slowed.
        CatSpawner.creamIsSpawn = false;
        CreamTrigger.isTriggered = false;
    }
}
