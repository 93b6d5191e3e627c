using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the door for the player and for cats, but only while the player is alive and time remains.
/// </summary>
public class DoorOpen : MonoBehaviour
{
    //reference lock anims
    public GameObject leftDoor;
    public GameObject rightDoor;

    //reference sounds
    public AudioSource doorOpen;
    public AudioSource doorClose;

    //reference door
    public GameObject theDoor;

    //player dead or not
    public static bool playerDead;

    // Start is called before the first frame update
    void Start()
    {
        //set playerDead to false
        playerDead = false;
    }

    void OnTriggerEnter(Collider other)
    {
        //if player, cat or cream enter
        if (playerDead == false && TimeScript.timesUp == false)
        {
            if (other.tag == "Player")
            {
                // Every entry starts a new coroutine, so overlapping entries replay the animations
                // and sounds.
                StartCoroutine(OpenDoor());
            }

            if (other.tag == "Cat")
            {
                StartCoroutine(OpenDoor());
            }

            if (other.tag == "CreamCat")
            {
                StartCoroutine(OpenDoor());
            }
        }
    }

    IEnumerator OpenDoor()
    {
        //play anims
        leftDoor.GetComponent<Animation>().Play("DoorAnimLeft");
        rightDoor.GetComponent<Animation>().Play("DoorAnimRight");

        //play sound
        doorOpen.Play();

        //wait for animation end
        yield return new WaitForSeconds(4.9f);
        doorClose.Play();
    }
}
