/*
 * Runs a spray with limited ammo. While hasSpray is set, it shows the bottle and the ammo count.
 * Each Fire1 press outside the cooldown uses one charge and plays the spray animation, the sound
 * and two particle effects. With no ammo left, a press plays the empty sound instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SprayFire : MonoBehaviour
{
    public GameObject sprayTrigger;
    public bool isFiring;
    public AudioSource spraySound;
    public AudioSource sprayEmpty;

    public Text sprayText;
    public static float targetDistance;
    public bool hasSpray;

    /// <summary>
    /// This allows five sprays before the empty sound, unless a different value is set in the
    /// Inspector.
    /// </summary>
    public int sprayAmmo = 5;

    public GameObject sprayBottle;

    public GameObject sprayFX;
    public GameObject sprayFX2;
    // Update is called once per frame
    void Update()
    {
        if (hasSpray == true)
        {
            sprayBottle.SetActive(true);

            sprayText.text = "ammo: " + sprayAmmo.ToString();

            if (Input.GetButtonDown("Fire1") && isFiring == false)
            {
                if (sprayAmmo > 0)
                {
                    sprayAmmo--;
                    sprayTrigger.GetComponent<Animation>().Play("SprayAnim");
                    spraySound.Play();
                    // StartCoroutine runs FireSpray up to its first yield right away, so isFiring
                    // is already true before the next frame's check.
                    StartCoroutine(FireSpray());
                }
                else if (sprayAmmo <= 0)
                {
                    sprayEmpty.Play();
                    isFiring = false;
                }
            }
        }

        if (hasSpray == false)
        {
            sprayText.text = "";
            sprayBottle.SetActive(false);
        }
    }

    IEnumerator FireSpray()
    {
        isFiring = true;
        sprayFX.GetComponent<ParticleSystem>().Play();
        sprayFX2.GetComponent<ParticleSystem>().Play();
        // This gives a one-second cooldown, in scaled time, before the next spray.
        yield return new WaitForSeconds(1f);
        isFiring = false;
    }
}
