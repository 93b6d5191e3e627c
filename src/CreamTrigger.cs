using UnityEngine;

/// <summary>
/// Any object tagged CreamCat sets a global slowed flag, which every cream instance reads.
/// </summary>
public class CreamTrigger : MonoBehaviour
{
    //reference cream
    public GameObject creamsicle;

    //is triggered or not
    public static bool isTriggered;

    //reference meowing audio
    public AudioSource meow;

    void OnTriggerEnter(Collider other)
    {
        //if cream
        if (other.tag == "CreamCat")
        {
            //play meowing and set isTriggered
            meow.Play();
            isTriggered = true;
        }
    }
}
