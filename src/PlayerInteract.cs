/*
 * Keeps the interaction box active only while Submit is held, switching it on in the press frame
 * and off in the release frame.
 */
using UnityEngine;

public class PlayerInteract : MonoBehaviour
{
    public GameObject interactBox;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Submit"))
        {
            interactBox.SetActive(true);
        }

        if (Input.GetButtonUp("Submit"))
        {
            interactBox.SetActive(false);
        }
    }
}
