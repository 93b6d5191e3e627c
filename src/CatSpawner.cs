/*
 * Brings five cats into play on timers. Each frame it picks a random spawn point for each cat.
 * While a cat's static flag is false, its timer grows by scaled frame time multiplied by
 * timeSpeed. When a timer passes its threshold, the cat is cloned or moved, a poof effect and
 * sound play, the timer resets and the flag is set. Start is the only place here that clears the
 * flags, so once a cat is out its timer stays frozen until other code sets the flag back to false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;


public class CatSpawner : MonoBehaviour
{
    public GameObject player;
    public GameObject koobu;
    public GameObject creamsicle;
    public GameObject wumbo;
    public GameObject dan;
    public GameObject weex;
    public GameObject poof;

    public float koobuSpawnTime;
    public float creamSpawnTime;
    public float wumSpawnTime;
    public float danSpawnTime;
    public float weexSpawnTime;


    public float koobuTime;
    public float creamTime;
    public float wumTime;
    public float danTime;
    public float weexTime;

    public Text[]  timerText;

    public GameObject[] koobuSpawn;
    public GameObject[] creamSpawn;
    public GameObject danSpawn;
    public GameObject[] weexSpawn;
    public GameObject[] wumSpawn;

    /// <summary>
    /// These flags are static, so every CatSpawner and any other script share the same five values.
    /// True means that cat is out and its timer is paused.
    /// </summary>
    public static bool koobuIsSpawn;
    public static bool creamIsSpawn;
    public static bool wumIsSpawn;
    public static bool danIsSpawn;
    public static bool weexIsSpawn;

    public AudioSource koobuMeow;
    public AudioSource creamMeow;
    public AudioSource weexMeow;
    public GameObject wumMeow;

    public AudioSource poofSound;

    private int wumNum;
    private int danNum;
    private int weexNum;
    private int creamNum;
    private int koobuNum;
    public Vector3 offset;

    public float timeSpeed;

    void Start()
    {
      koobuIsSpawn = false;
      creamIsSpawn = false;
      wumIsSpawn = false;
      danIsSpawn = false;
      weexIsSpawn = false;
    }

    // Update is called once per frame
    void Update()
    {
      // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
      // Length-1. Each array needs at least one point by the time its timer fires, because an
      // empty array yields index 0 and the lookup throws.
      wumNum = Random.Range(0, wumSpawn.Length);
      creamNum = Random.Range(0, creamSpawn.Length);
      weexNum = Random.Range(0, weexSpawn.Length);
      koobuNum = Random.Range(0, koobuSpawn.Length);


      if(koobuIsSpawn == false){
        // Example: with timeSpeed 2 and a 0.02 s frame, the timer grows by 0.04 per frame, so a
        // koobuTime of 10 is reached after 250 frames, about 5 s. Time.deltaTime is scaled, so a
        // timeScale of 0 halts every timer.
        koobuSpawnTime = koobuSpawnTime + Time.deltaTime*timeSpeed;
      }
      if(koobuIsSpawn == true){
        koobuSpawnTime += 0;
      }


      if(creamIsSpawn == false){
        creamSpawnTime = creamSpawnTime + Time.deltaTime*timeSpeed;
      }
      if(creamIsSpawn == true){
        creamSpawnTime = creamSpawnTime + 0;
      }


      if(wumIsSpawn == false){
        wumSpawnTime = wumSpawnTime + Time.deltaTime*timeSpeed;
      }
      if(wumIsSpawn == true){
        wumSpawnTime = wumSpawnTime + 0;
      }

      if(danIsSpawn == false){
        danSpawnTime = danSpawnTime + Time.deltaTime*timeSpeed;
      }
      if(danIsSpawn == true){
        danSpawnTime = danSpawnTime + 0;
      }


      if(weexIsSpawn == false){
        weexSpawnTime = weexSpawnTime + Time.deltaTime*timeSpeed;
      }
      if(weexIsSpawn == true){
        weexSpawnTime = weexSpawnTime + 0;
      }




      // Koobu and wumbo fire on >=, while the other three cats need their timer to be strictly
      // greater than the threshold.
      if(koobuSpawnTime >= koobuTime){
        // The speed is set on the source object before cloning, so the new koobu starts with speed
        // 6.
        koobu.GetComponent<NavMeshAgent>().speed = 6;
        Instantiate(koobu, koobuSpawn[koobuNum].transform.position, Quaternion.identity);
        Instantiate(poof, koobuSpawn[koobuNum].transform.position + offset, Quaternion.identity);
        poofSound.Play();
        koobuSpawnTime = 0;
        koobuIsSpawn = true;
      }

      if(creamSpawnTime > creamTime){
        foreach(Collider colli in creamsicle.GetComponents<Collider>()){
          colli.enabled = true;
        }
        // Colliders, playOnAwake and the active state are set on the source before Instantiate so
        // the clone inherits them.
        creamMeow.playOnAwake = true;
        creamsicle.SetActive(true);
        creamsicle.GetComponent<NavMeshAgent>().speed = 10;
        Instantiate(creamsicle, creamSpawn[creamNum].transform.position, Quaternion.identity);
        Instantiate(poof, creamSpawn[creamNum].transform.position + offset, Quaternion.identity);
        poofSound.Play();
        creamSpawnTime = 0;
        creamIsSpawn = true;
      }

      if(wumSpawnTime >= wumTime){
        // Wumbo is never cloned. The one existing object is moved to the chosen point, switched to
        // its mad animation and given active colliders.
        wumbo.transform.position =  wumSpawn[wumNum].transform.position;
        Instantiate(poof, wumSpawn[wumNum].transform.position + offset, Quaternion.identity);
        poofSound.Play();
        wumbo.GetComponent<Animator>().SetBool("IsMad", true);
        wumbo.GetComponent<Animator>().Play("CatMad");
        foreach(Collider collid in wumbo.GetComponents<Collider>()){
          collid.enabled = true;
        }

        wumMeow.SetActive(true);

        wumSpawnTime = 0;
        wumIsSpawn = true;
      }



      if(danSpawnTime > danTime){
        dan.SetActive(true);
        dan.GetComponent<NavMeshAgent>().speed = 10;
        dan.GetComponent<BoxCollider>().enabled = true;
        // Dan always uses the single danSpawn point and gets no poof effect or sound.
        Instantiate(dan, danSpawn.transform.position, Quaternion.identity);
        danSpawnTime = 0;
        danIsSpawn = true;
      }

      if(weexSpawnTime > weexTime){
        weex.SetActive(true);
        weexMeow.playOnAwake = true;
        weex.GetComponent<NavMeshAgent>().speed = 10;
        weex.GetComponent<BoxCollider>().enabled = true;
        Instantiate(weex, weexSpawn[weexNum].transform.position, Quaternion.identity);
        Instantiate(poof, weexSpawn[weexNum].transform.position + offset, Quaternion.identity);
        poofSound.Play();
        weexSpawnTime = 0;
        weexIsSpawn = true;
      }

    }
}
