using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Chases the player. Being looked at scares it away, and touching the player ends the game.
/// </summary>
public class DanScript : MonoBehaviour
{
    //set agent
    NavMeshAgent catAgent;

    //reference player
    public GameObject player;
    //reference cam
    public GameObject danCam;
    //reference scare audio
    public AudioSource danHiss;
    //reference squeak audio
    public AudioSource danSqueak;
    //reference gameover
    public GameObject gameOverSeq;
    //ref cat
    public GameObject dan;

    [Space(10)]
    //poof offset
    public Vector3 offset;
    //poof particle
    public GameObject poof;
    //poof audio
    public AudioSource poofSound;

    // Start is called before the first frame update
    void Start()
    {
        //set agent
        catAgent = GetComponent<NavMeshAgent>();

        //play move anim
        GetComponent<Animator>().SetBool("IsMoving", true);
    }

    // Update is called once per frame
    void Update()
    {
        //set destination to player pos
        catAgent.SetDestination(player.transform.position);


        //if times up kill
        if (TimeScript.timesUp == true)
        {
            //set speed to 0, turn off collider and play frightened anim
            GetComponent<NavMeshAgent>().speed = 0f;
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().SetBool("IsMoving", false);
            GetComponent<Animator>().Play("CatFright");
        }

        // Only the speed is zeroed here, so the collider stays active after the player dies.
        if (DoorOpen.playerDead == true)
        {
            //set speed to 0
            GetComponent<NavMeshAgent>().speed = 0f;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        //if player
        if (other.tag == "Player")
        {
            //set player dead, dpisable player, set cam active and play scareanim
            DoorOpen.playerDead = true;
            player.SetActive(false);
            danCam.SetActive(true);
            gameObject.GetComponent<Animator>().Play("CatScare");

            //play sound
            danHiss.Play();
            //set speed 0 and play gameover
            GetComponent<NavMeshAgent>().speed = 0f;
            gameOverSeq.SetActive(true);
        }

        //if player has eyes on it
        if (other.tag == "PlayerLook")
        {
            //set speed 0, disable collider, play frightened anim
            GetComponent<NavMeshAgent>().speed = 0f;
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().SetBool("IsMoving", false);
            GetComponent<Animator>().Play("CatFright");
            //play sound
            danSqueak.Play();

            //wait and kill
            StartCoroutine(DanDis());
        }

    }

    IEnumerator DanDis()
    {
        //wait
        yield return new WaitForSeconds(2.5f);
        //spawn poof
        Instantiate(poof, dan.transform.position + offset, Quaternion.identity);
        poofSound.Play();
        //wait
        yield return new WaitForSeconds(0.1f);
        //set inactive, flag global flag
        dan.SetActive(false);
        CatSpawner.danIsSpawn = false;
    }
}
