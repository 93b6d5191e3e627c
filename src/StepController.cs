/*
 * Switches between four footstep GameObjects each frame, based on the current surface and whether
 * Left Shift is held. OnTriggerEnter sets the surface flags that Update reads. Update first turns
 * off the three objects that do not match, then turns on the matching one while a movement axis is
 * held and turns it off on release.
 */
using UnityEngine;

public class StepController : MonoBehaviour
{
    /// <summary>
    /// OnTriggerEnter always sets stepTile and stepGrass as an opposing pair; Start sets stepTile,
    /// so tile is the surface until a trigger is entered.
    /// </summary>
    public bool stepTile;
    public bool stepGrass;
    public bool isMoving;
    public bool isRunning;
    public GameObject grassWalk;
    public GameObject grassRun;
    public GameObject tileWalk;
    public GameObject tileRun;
    public AudioSource tileWalkSound;
    

    // Start is called before the first frame update
    void Start()
    {
        stepTile = true;
    }

    // Update is called once per frame
    void Update()
    {
        // isRunning stays true from the first frame Shift is held until the frame it is released.
        if(Input.GetKey(KeyCode.LeftShift))
        {
            isRunning = true;
        }

        if(Input.GetKeyUp(KeyCode.LeftShift))
        {
            isRunning = false;
        }


        //For tile step
        if(isRunning == false && stepTile == true)
        {
            // Turning off the other three first lets a change of speed or surface hand over to the
            // new object in the same frame.
            tileRun.SetActive(false);
            grassWalk.SetActive(false);
            grassRun.SetActive(false);

            if(Input.GetButton("Horizontal") || Input.GetButton("Vertical"))
            {
                tileWalk.SetActive(true);
            }

            // GetButtonUp is true only on the release frame; if the other axis is still held,
            // GetButton on the next frame turns the object back on.
            if(Input.GetButtonUp("Horizontal") || Input.GetButtonUp("Vertical"))
            {
                tileWalk.SetActive(false);
            }
        }

        if(isRunning == true && stepTile == true)
        {
            tileWalk.SetActive(false);
            grassWalk.SetActive(false);
            grassRun.SetActive(false);

            if(Input.GetButton("Horizontal") || Input.GetButton("Vertical"))
            {
                tileRun.SetActive(true);
            }

            if(Input.GetButtonUp("Horizontal") || Input.GetButtonUp("Vertical"))
            {
                tileRun.SetActive(false);
            }            
        }

        //For grass step
        if(isRunning == false && stepGrass == true)
        {
            tileRun.SetActive(false);
            grassRun.SetActive(false);
            tileWalk.SetActive(false);

            if(Input.GetButton("Horizontal") || Input.GetButton("Vertical"))
            {
                grassWalk.SetActive(true);
            }

            if(Input.GetButtonUp("Horizontal") || Input.GetButtonUp("Vertical"))
            {
                grassWalk.SetActive(false);
            }
        }

        if(isRunning == true && stepGrass == true)
        {
            tileWalk.SetActive(false);
            grassWalk.SetActive(false);
            tileRun.SetActive(false);

            if(Input.GetButton("Horizontal") || Input.GetButton("Vertical"))
            {
                grassRun.SetActive(true);
            }

            if(Input.GetButtonUp("Horizontal") || Input.GetButtonUp("Vertical"))
            {
                grassRun.SetActive(false);
            }            
        }

    }

    void OnTriggerEnter(Collider other)
    {
        // A collider with neither tag leaves the surface unchanged.
        if(other.tag == "TileTrigger")
        {
            stepTile = true;
            stepGrass = false;
        }

        if(other.tag == "GrassTrigger")
        {
            stepTile = false;
            stepGrass = true;
        }
    }
}
