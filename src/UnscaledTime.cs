using UnityEngine;
using UnityEngine.UI;

public class UnscaledTime : MonoBehaviour
{
    public static float unscaledDeltaTime;

    void FixedUpdate()
    {
        // This sums unscaled frame deltas once per fixed step, so the total does not track real
        // elapsed time.
        unscaledDeltaTime += Time.unscaledDeltaTime;
    }
}
