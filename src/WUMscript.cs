/*
 * Controls a cat that must be fed before a countdown runs out. While CatSpawner.wumIsSpawn is set
 * and the player is alive, Update counts wumAttackTime down, and at zero it sets
 * DoorOpen.playerDead and switches to the attack camera and the game-over sequence. Holding
 * chicken and touching the cat with the InterBox starts WUMeat, which pauses the countdown, plays
 * the eating scene, then despawns and resets the cat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WUMscript : MonoBehaviour
{
    public GameObject promt;
    public GameObject chickenPrompt;
    public Text promptText;

    public GameObject chickenBowl;
    public GameObject chickenHand;
    public GameObject chicken;
    public GameObject longMeow;
    public GameObject wumbo;
    public AudioSource wumEat;
    private float wumAttackTime;
    public float wumAttackTimeMax;
    public Text wumAttackTimer;
    
    private bool canAttack = true;
    public GameObject wumCam;
    public GameObject gameOverSeq;
    public GameObject player;
    public GameObject playerCam;
    public GameObject wumAttackSound;
    public GameObject wumAttack;
    public Vector3 offset;
    public GameObject poof;
    public AudioSource poofSound;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Animator>().SetBool("IsMad", true);
    }

    // Update is called once per frame
    void Update()
    {
        // canAttack is false during WUMeat, so feeding freezes the countdown.
        if (CatSpawner.wumIsSpawn == true && DoorOpen.playerDead == false && canAttack == true)
        {
            wumAttackTime -= Time.deltaTime;
        }

        // While the cat is not spawned, the countdown is held at its maximum, so each spawn starts
        // from a full wumAttackTimeMax.
        if (CatSpawner.wumIsSpawn == false)
        {
            wumAttackTime = wumAttackTimeMax;
        }

        // Once playerDead is set, the countdown stops, so the timer stays at or below zero and
        // this block runs again every frame.
        if (wumAttackTime <= 0)
        {
                DoorOpen.playerDead = true;
                wumAttackTime -= 0;
                wumAttackSound.SetActive(true);
                wumAttack.SetActive(true);
                // Hides the renderer on wumbo's second child, while the separate wumAttack object
                // plays the attack.
                wumbo.transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = false;
                player.GetComponent<FirstPersonController>().enabled = false;
                player.GetComponent<SprayFire>().enabled = false;
                playerCam.GetComponent<Camera>().enabled = false;
                playerCam.GetComponent<AudioListener>().enabled = false;
                wumCam.SetActive(true);

            wumAttack.GetComponent<Animator>().SetBool("IsMad", false);
            wumAttack.GetComponent<Animator>().Play("Attack");

            gameOverSeq.SetActive(true);
                longMeow.SetActive(false);
        }

          // At round end the cat is despawned, and the check above resets the countdown on the
          // next frame.
          if(TimeScript.timesUp == true)
          {
            longMeow.SetActive(false);
            CatSpawner.wumIsSpawn = false;
          }
    }

    /// <summary>
    /// The prompt shown depends on whether chicken is held. Feeding disables every collider on this
    /// object, so WUMeat cannot be started twice.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == ("Player"))
        {
            if (ChickenTrigger.hasChik == true)
            {
                promt.SetActive(true);
                promptText.text = ("feed wumbo");
            }

            if (ChickenTrigger.hasChik == false)
            {
                chickenPrompt.SetActive(true);
            }
        }

        if (other.tag == ("InterBox") && ChickenTrigger.hasChik == true)
        {
            StartCoroutine(WUMeat());
            promt.SetActive(false);
            promptText.text = ("");
            foreach (Collider go in GetComponents<Collider>())
            {
                go.enabled = false;
            }
        }
     }

      void OnTriggerExit(Collider other)
     {
            if (other.tag == ("Player"))
            {
                promt.SetActive(false);
                promptText.text = ("");
                chickenPrompt.SetActive(false);
            }
     }

    /// <summary>
    /// Shows the bowl for 4 seconds of eating, then plays a poof at wumbo's position plus offset
    /// and waits 0.1 seconds. It then re-enables the countdown, clears the spawn flag and moves
    /// wumbo to (0, 0.23, 0). Last, it re-enables the chicken's collider so chicken can be picked
    /// up again.
    /// </summary>
    IEnumerator WUMeat()
        {
            ChickenTrigger.hasChik = false;
            canAttack = false;
            wumEat.Play();
            GetComponent<Animator>().SetBool("IsMad", false);
            GetComponent<Animator>().Play("CatEat");
            chickenBowl.SetActive(true);
            chickenHand.SetActive(false);
            longMeow.SetActive(false);
        
            yield return new WaitForSeconds (4);
            chickenBowl.SetActive(false);
            Instantiate(poof, wumbo.transform.position + offset, Quaternion.identity);
            poofSound.Play();
            yield return new WaitForSeconds(0.1f);

        canAttack = true;
            CatSpawner.wumIsSpawn = false;
            wumbo.transform.position = new Vector3(0, 0.23f, 0);
            chicken.GetComponent<BoxCollider>().enabled = true;
        }
}
