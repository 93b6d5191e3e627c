using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

/// <summary>
/// Ticks one timer per cat while that cat is not spawned and spawns it once the timer passes a
/// threshold. The spawned flags are static, so the cat scripts clear them from outside to restart a
/// timer.
/// </summary>
public class CatSpawner2 : MonoBehaviour
{
    [Header("Cats")]
    public GameObject player;
    [Space(10)]
    public GameObject koobu;
    public GameObject creamsicle;
    public GameObject wumbo;
    public GameObject dan;
    public GameObject weex;
    public GameObject poof;

    //Cat Timers
    [Header("Cat Timers")]
    public float koobuSpawnTime;
    public float creamSpawnTime;
    public float wumSpawnTime;
    public float danSpawnTime;
    public float weexSpawnTime;

    //spawn Time
    float koobuTime;
    float creamTime;
    float wumTime;
    float danTime;
    float weexTime;

    //Dan speed
    public float danSpeed;

    //UI Text
    [Header("UI Text")]
    public Text[] timerText;

    //spawn points
    [Header("Cat Spawn")]
    public GameObject koobuSpawn;
    public GameObject creamSpawn;
    public GameObject[] danSpawn;
    public GameObject weexSpawn;
    public GameObject[] wumSpawn;

    //Bool to see if spawned
    public static bool koobuIsSpawn { get => CatSpawner.koobuIsSpawn; set => CatSpawner.koobuIsSpawn = value; }
    public static bool creamIsSpawn { get => CatSpawner.creamIsSpawn; set => CatSpawner.creamIsSpawn = value; }
    public static bool wumIsSpawn { get => CatSpawner.wumIsSpawn; set => CatSpawner.wumIsSpawn = value; }
    public static bool danIsSpawn { get => CatSpawner.danIsSpawn; set => CatSpawner.danIsSpawn = value; }
    public static bool weexIsSpawn { get => CatSpawner.weexIsSpawn; set => CatSpawner.weexIsSpawn = value; }

    //sounds
    [Header("Sounds")]
    public AudioSource koobuMeow;
    public AudioSource creamMeow;
    public GameObject wumMeow;
    public AudioSource poofSound;

    //Random spawn selection
    int wumNum;
    int danNum;

    //poof offset
    public Vector3 offset;

    //time increase speed
    public float timeSpeed;

    // Start is called before the first frame update
    void Start()
    {
        //Set isSpawn bools to false on start
        koobuIsSpawn = false;
        creamIsSpawn = false;
        wumIsSpawn = false;
        danIsSpawn = false;
        weexIsSpawn = false;
    }

    // Update is called once per frame
    void Update()
    {
        //Set time amounts at the start and while a cat is spawned, so each one holds while its timer runs
        if (koobuTime == 0f || koobuIsSpawn == true) koobuTime = Random.Range(5f, 16f);
        if (creamTime == 0f || creamIsSpawn == true) creamTime = Random.Range(10f, 15f);
        if (weexTime == 0f || weexIsSpawn == true) weexTime = Random.Range(10f, 20f);
        if (danTime == 0f || danIsSpawn == true) danTime = Random.Range(7f, 14f);
        if (wumTime == 0f || wumIsSpawn == true) wumTime = Random.Range(8f, 18f);

        //Update UI text
        timerText[0].text = koobuSpawnTime.ToString("0.0");
        timerText[1].text = creamSpawnTime.ToString("0.0");
        timerText[2].text = wumSpawnTime.ToString("0.0");
        timerText[3].text = danSpawnTime.ToString("0.0");
        timerText[4].text = weexSpawnTime.ToString("0.0");

        //Generate a number for spawn location
        wumNum = Random.Range(0, wumSpawn.Length);
        danNum = Random.Range(0, danSpawn.Length);

        //Koobu Timer
        //increment timer according to time speed
        if (koobuIsSpawn == false)
        {
            // The timer only counts up while the cat is absent, scaled by timeSpeed. A timeSpeed
            // of 2 makes it run twice as fast as real time.
            koobuSpawnTime = koobuSpawnTime + (Time.deltaTime * timeSpeed);
        }

        //make sure time isn't infinitely increasing
        if (koobuIsSpawn == true)
        {
            koobuSpawnTime = koobuSpawnTime + 0;
        }

        //Cream timer
        //repeat above steps
        if (creamIsSpawn == false)
        {
            creamSpawnTime = creamSpawnTime + (Time.deltaTime * timeSpeed);
        }

        if (creamIsSpawn == true)
        {
            creamSpawnTime = creamSpawnTime + 0;
        }

        //Wumbo timer
        if (wumIsSpawn == false)
        {
            wumSpawnTime = wumSpawnTime + (Time.deltaTime * timeSpeed);
        }

        if (wumIsSpawn == true)
        {
            wumSpawnTime = wumSpawnTime + 0;
        }

        //Dan Timer
        if (danIsSpawn == false)
        {
            danSpawnTime = danSpawnTime + (Time.deltaTime * timeSpeed);
        }
        if (danIsSpawn == true)
        {
            danSpawnTime = danSpawnTime + 0;
        }

        //Weex Timer
        if (weexIsSpawn == false)
        {
            weexSpawnTime = weexSpawnTime + (Time.deltaTime * timeSpeed);
        }
        if (weexIsSpawn == true)
        {
            weexSpawnTime = weexSpawnTime + 0;
        }

        //if koobu timer above set length
        if (koobuSpawnTime >= koobuTime)
        {
            //set speed to 6 and spawn cat
            koobu.GetComponent<NavMeshAgent>().speed = 6f;
            Instantiate(koobu, koobuSpawn.transform.position, Quaternion.identity);
            //poof
            Instantiate(poof, koobuSpawn.transform.position + offset, Quaternion.identity);
            poofSound.Play();
            //reset timer and set isSpawn to true
            koobuSpawnTime = 0f;
            koobuIsSpawn = true;
        }
        //if cream above timer
        if (creamSpawnTime > creamTime)
        {
            //reenable collider and set active
            foreach (Collider col in creamsicle.GetComponents<Collider>())
            {
                col.enabled = true;
            }
            creamsicle.SetActive(true);

            //set speed to 15 and spawn cream
            creamsicle.GetComponent<NavMeshAgent>().speed = 15f;
            Instantiate(creamsicle, creamSpawn.transform.position, Quaternion.identity);
            //spawn poof
            Instantiate(poof, creamSpawn.transform.position + offset, Quaternion.identity);
            poofSound.Play();

            //reset timer and set has spawned to true
            creamSpawnTime = 0f;
            creamIsSpawn = true;
        }

        //if wum above timer
        if (wumSpawnTime >= wumTime)
        {
            //set spawn location to one of the set room points, show meow sign, begin scare anim and play sound
            wumbo.transform.position = wumSpawn[wumNum].transform.position;
            wumbo.GetComponent<Animator>().SetBool("IsMad", true);
            wumbo.GetComponent<Animator>().Play("CatMad");
            
            foreach (Collider wum in wumbo.GetComponents<Collider>())
            {
                wum.enabled = true;
            }
            wumMeow.SetActive(true);

            //reset timer and set spawned to true
            wumSpawnTime = 0f;
            wumIsSpawn = true;
        }
        //If dan above timer
        if (danSpawnTime > danTime)
        {
            //set active, set speed to designers choosing, reenable collider, spawn in cat
            dan.SetActive(true);
            dan.GetComponent<NavMeshAgent>().speed = danSpeed;
            dan.GetComponent<BoxCollider>().enabled = true;
            Instantiate(dan, danSpawn[danNum].transform.position, Quaternion.identity);
            
            //reset timer and set spawned to true
            danSpawnTime = 0f;
            danIsSpawn = true;
        }

        //If weex above timer
        if (weexSpawnTime > weexTime)
        {
            //Set active, set speed and spawn cat
            weex.SetActive(true);
            weex.GetComponent<NavMeshAgent>().speed = 15f;
            weex.GetComponent<BoxCollider>().enabled = true;
            Instantiate(weex, weexSpawn.transform.position, Quaternion.identity);
            //spawn poof
            Instantiate(poof, weexSpawn.transform.position + offset, Quaternion.identity);
            poofSound.Play();

            //reset timer and set spawned true
            weexSpawnTime = 0f;
            weexIsSpawn = true;
        }

    }
}
