/*
 * Starts the Steamworks client and logs the user's name, pumps its callbacks every frame and shuts
 * it down on quit; an init failure is only logged.
 */
using UnityEngine;
using Steamworks;
using Debug = UnityEngine.Debug;

public class SteamIntegration : MonoBehaviour
{
    const uint SteamAppId = 0u;

    void Start()
    {
        try
        {
            SteamClient.Init(SteamAppId);
            PrintYourName();
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }

    void PrintYourName()
    {
        Debug.Log(SteamClient.Name);
    }

    void Update()
    {
        SteamClient.RunCallbacks();
    }

    void OnApplicationQuit()
    {
        SteamClient.Shutdown();
    }

}
