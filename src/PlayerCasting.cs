/*
 * Casts a ray straight ahead from this object each frame and stores the hit distance in an
 * instance field and in a static field other scripts can read.
 */
using UnityEngine;

public class PlayerCasting : MonoBehaviour
{
   public static float distanceFromTarget;
   public float toTarget;

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        // The ray has no length limit, and on a miss both fields keep the last hit distance.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            toTarget = hit.distance;
            distanceFromTarget = hit.distance;
        }
    }
}
