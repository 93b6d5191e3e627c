/*
 * When the player enters this trigger, the baby lynx's agent speed is set to 20, the trigger boxes
 * object is turned off and the bark object is switched on.
 */
using UnityEngine;
using UnityEngine.AI;

public class LynxTrigger : MonoBehaviour
{
    public GameObject triggerBoxes;
    public GameObject babyLynx;
    public GameObject lynxBark;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            babyLynx.GetComponent<NavMeshAgent>().speed = 20;
            triggerBoxes.SetActive(false);
            lynxBark.SetActive(true);
        }
    }
}
