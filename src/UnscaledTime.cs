/*
 * Accumulates total unscaled time into a shared static, unaffected by timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnscaledTime : MonoBehaviour
{
    public static float unscaledDeltaTime;

    void Update()
    {
        unscaledDeltaTime += Time.unscaledDeltaTime;
    }
}
