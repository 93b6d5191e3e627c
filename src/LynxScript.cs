using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Hostile cat that chases the player every frame. Touching the player ends the run by setting the
/// shared DoorOpen.playerDead flag.
/// </summary>
public class LynxScript : MonoBehaviour
{
    private NavMeshAgent catAgent;
    public GameObject player;

    public GameObject lynxCam;
    public AudioSource lynxScream;
    public AudioSource lynxBark;

    public GameObject gameOverSeq;

    // Start is called before the first frame update
    void Start()
    {
        catAgent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        catAgent.SetDestination(player.transform.position);

        //STOP CHASE WHEN PLAYER DEAD
        if (DoorOpen.playerDead == true)
        {
            lynxBark.Stop();
            GetComponent<NavMeshAgent>().speed = 0;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        //When Player Collides with the lynx
        if (other.tag == "Player")
        {
            // The flag is set first, because other cats read DoorOpen.playerDead to stop their own
            // chase.
            DoorOpen.playerDead = true;
            // Hiding the player and switching to lynxCam shows the scare from the lynx's
            // viewpoint.
            player.SetActive(false);
            lynxCam.SetActive(true);
            gameObject.GetComponent<Animator>().Play("CatScare");
            lynxScream.Play();
            lynxBark.Stop();
            GetComponent<NavMeshAgent>().speed = 0;
            gameOverSeq.SetActive(true);
        }
    }
}
