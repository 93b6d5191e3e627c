using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the take prompt when the player walks in and grants the chicken leg when the interaction
/// box enters.
/// </summary>
public class ChickenTrigger : MonoBehaviour
{
    //Activate interact prompt, set to chicken, activate chicken leg item, play chicken sound, set interact to false, set has chicken to true
    public GameObject interactPropmt;
    public Text interactText;
    public GameObject chickenLeg;
    public AudioSource chickenSound;

    public static bool hasChik;

    // Start is called before the first frame update
    void Start()
    {
        hasChik = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            interactPropmt.SetActive(true);
            interactText.text = "take chicken";

            //If the weex is not spawned earn the achievement
            if (CatSpawner.weexIsSpawn == false)
            {
                Steamworks.Data.Achievement ach_CHICKEN = new Steamworks.Data.Achievement("ACH_CHICKEN");
                ach_CHICKEN.Trigger();
            }
        }

        if (other.tag == "InterBox")
        {
            interactPropmt.SetActive(false);
            // The trigger collider is turned off so the chicken can only be taken once.
            GetComponent<BoxCollider>().enabled = false;
            chickenLeg.SetActive(true);
            chickenSound.Play();
            hasChik = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        //clear interact prompt
        interactPropmt.SetActive(false);
        interactText.text = "";
    }
}
