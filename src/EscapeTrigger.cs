/*
 * Triggers a Steam achievement when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class EscapeTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Steamworks.Data.Achievement ach_LYNX = new Steamworks.Data.Achievement("ACH_LYNX");
            ach_LYNX.Trigger();
        }
    }
}
