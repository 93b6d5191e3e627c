/*
 * Drives the main menu: a looping coroutine cycles six cameras behind fade overlays. Each menu
 * button plays a sound and a fill animation, then starts a coroutine that fades, stops the music
 * and loads a scene or quits. A settings canvas sets quality, volume and fullscreen. Quality lives
 * in the static qualityNum: the six quality handlers write it, and Update applies, highlights and
 * saves it every frame. The volume sliders are wired to the mixer in Awake, restored from
 * PlayerPrefs in Start and saved in OnDisable, while the saved AutoSave value decides which load
 * buttons appear and which scene LoadGame opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityEngine.UI;


public class MenuSequence : MonoBehaviour
{
    /// <summary>
    /// Six camera objects, indexed 0 to 5, that MenuPlay enables one at a time; each must carry a
    /// Camera component.
    /// </summary>
    public GameObject[] cam;
    public GameObject fadeOut;
    public GameObject fadeIn;
    /// <summary>
    /// Fill animation objects per button: 0 new game, 1 load, 2 quit, 3 survival.
    /// </summary>
    public GameObject[] fill;
    public GameObject bigFade;
    public GameObject loading;
    public GameObject loadButton, survivalButton;
    public AudioSource meow, music, fart, burp;
    /// <summary>
    /// Scene build index read from the AutoSave pref; it gates the load buttons and is the scene
    /// LoadGame opens.
    /// </summary>
    public int loadInt;
    /// <summary>
    /// Six quality buttons indexed to match quality levels 0 to 5; Update touches all six in every
    /// branch, so the array needs at least six entries.
    /// </summary>
    public GameObject[] graphButton;
    public GameObject canvasMenu, canvasSettings, windowToggle;
    /// <summary>
    /// Static, so the chosen level carries across scene loads within a session; Update only reacts
    /// to values 0 to 5.
    /// </summary>
    public static int qualityNum = 2;
    public float musicVolume, sfxVolume;
    [SerializeField] AudioMixer mixer;
    [SerializeField] Slider musicSlider, sfxSlider;
    public Toggle screenToggle;
    /// <summary>
    /// Names of exposed mixer parameters that the slider handlers write in decibels.
    /// </summary>
    public const string MIXER_MUSIC = "MusicVolume";
    public const string MIXER_SFX = "SFXVolume";

    void Start()
    {
        StartCoroutine(MenuPlay());
        // Awake has already hooked the sliders, so assigning the saved values here reaches the
        // mixer through the handlers whenever they differ from the sliders' current values.
        musicSlider.value = PlayerPrefs.GetFloat("musicVolume", 1);
        sfxSlider.value = PlayerPrefs.GetFloat("sfxVolume", 1);
        // With no saved key this keeps the default level 2.
        qualityNum = PlayerPrefs.GetInt("Quality", 2);
        // AutoSave defaults to 0, which shows neither button; for example 5 shows Load but not
        // Survival, and 10 or more shows both.
        loadInt = PlayerPrefs.GetInt("AutoSave");
        if(loadInt >= 3)
        {
            loadButton.SetActive(true);
        }
        if(loadInt >= 10)
        {
            survivalButton.SetActive(true);
        }
    }

    /// <summary>
    /// Runs before Start, so the listeners exist before Start restores the slider values.
    /// </summary>
    void Awake()
    {
        musicSlider.onValueChanged.AddListener(SetMusicVolume);
        sfxSlider.onValueChanged.AddListener(SetSFXVolume);
    }

    void OnDisable()
    {
        // Writing the slider values here keeps changes made during the session once this component
        // is disabled, which includes leaving the scene.
        PlayerPrefs.SetFloat("musicVolume", musicSlider.value);
        PlayerPrefs.SetFloat("sfxVolume", sfxSlider.value);
    }

    void Update()
    {
        // Reapplied every frame; WaitForSeconds uses scaled time, so every coroutine delay here
        // runs about 1.43 times longer, a 2 second wait taking about 2.86 real seconds.
        Time.timeScale = 0.7f;
        // Saved every frame, so the pref follows the last quality button pressed even if Apply is
        // never used.
        PlayerPrefs.SetInt("Quality", qualityNum);
        // At most one branch matches: a value of 0 to 5 sets that quality level and paints its
        // button magenta and the other five blue, while any other value changes nothing here.
        if(qualityNum == 0)
        {
            QualitySettings.SetQualityLevel(0);
            graphButton[0].GetComponent<Image>().color = Color.magenta;
            graphButton[1].GetComponent<Image>().color = Color.blue;
            graphButton[2].GetComponent<Image>().color = Color.blue;
            graphButton[3].GetComponent<Image>().color = Color.blue;
            graphButton[4].GetComponent<Image>().color = Color.blue;
            graphButton[5].GetComponent<Image>().color = Color.blue;
        }
        if(qualityNum == 1)
        {
            QualitySettings.SetQualityLevel(1);
            graphButton[1].GetComponent<Image>().color = Color.magenta;
            graphButton[0].GetComponent<Image>().color = Color.blue;
            graphButton[2].GetComponent<Image>().color = Color.blue;
            graphButton[3].GetComponent<Image>().color = Color.blue;
            graphButton[4].GetComponent<Image>().color = Color.blue;
            graphButton[5].GetComponent<Image>().color = Color.blue;
        }
        if(qualityNum == 2)
        {
            QualitySettings.SetQualityLevel(2);
            graphButton[2].GetComponent<Image>().color = Color.magenta;
            graphButton[0].GetComponent<Image>().color = Color.blue;
            graphButton[1].GetComponent<Image>().color = Color.blue;
            graphButton[3].GetComponent<Image>().color = Color.blue;
            graphButton[4].GetComponent<Image>().color = Color.blue;
            graphButton[5].GetComponent<Image>().color = Color.blue;
        }
        if(qualityNum == 3)
        {
            QualitySettings.SetQualityLevel(3);
            graphButton[3].GetComponent<Image>().color = Color.magenta;
            graphButton[0].GetComponent<Image>().color = Color.blue;
            graphButton[1].GetComponent<Image>().color = Color.blue;
            graphButton[2].GetComponent<Image>().color = Color.blue;
            graphButton[4].GetComponent<Image>().color = Color.blue;
            graphButton[5].GetComponent<Image>().color = Color.blue;
        }
        if(qualityNum == 4)
        {
            QualitySettings.SetQualityLevel(4);
            graphButton[4].GetComponent<Image>().color = Color.magenta;
            graphButton[0].GetComponent<Image>().color = Color.blue;
            graphButton[1].GetComponent<Image>().color = Color.blue;
            graphButton[2].GetComponent<Image>().color = Color.blue;
            graphButton[3].GetComponent<Image>().color = Color.blue;
            graphButton[5].GetComponent<Image>().color = Color.blue;
        }
        if(qualityNum == 5)
        {
            QualitySettings.SetQualityLevel(5);
            graphButton[5].GetComponent<Image>().color = Color.magenta;
            graphButton[0].GetComponent<Image>().color = Color.blue;
            graphButton[1].GetComponent<Image>().color = Color.blue;
            graphButton[2].GetComponent<Image>().color = Color.blue;
            graphButton[3].GetComponent<Image>().color = Color.blue;
            graphButton[4].GetComponent<Image>().color = Color.blue;

        }
        // Fullscreen mirrors the toggle every frame rather than reacting to a change event.
        if(screenToggle.isOn)
        {
            Screen.fullScreen = true;
        }
        if(!screenToggle.isOn)
        {
            Screen.fullScreen = false;
        }
    }

    /// <summary>
    /// The four menu actions share one pattern: a meow, that button's fill animation, its
    /// coroutine, and windowToggle hidden for the transition.
    /// </summary>
    public void NewGame()
    {
        meow.Play();
        fill[0].GetComponent<Animation>().Play("FillAnim");
        StartCoroutine(NewGameSequence());
        windowToggle.SetActive(false);
    }

    public void LoadGame()
    {
        meow.Play();
        fill[1].GetComponent<Animation>().Play("FillAnim");
        StartCoroutine(LoadGameSequence());
        windowToggle.SetActive(false);
    }

    public void LoadSurvive()
    {
        meow.Play();
        fill[3].GetComponent<Animation>().Play("FillAnim");
        StartCoroutine(LoadSurviveSequence());
        windowToggle.SetActive(false);
    }

    /// <summary>
    /// Settings and Apply only swap the two canvases; quality and fullscreen already take effect in
    /// Update as soon as they are chosen, so Apply commits nothing itself.
    /// </summary>
    public void Settings()
    {
        burp.Play();
        canvasMenu.SetActive(false);
        canvasSettings.SetActive(true);
    }

    public void QuitGame()
    {
        meow.Play();
        fill[2].GetComponent<Animation>().Play("FillAnim");
        StartCoroutine(QuitGameSequence());
        windowToggle.SetActive(false);
    }

    /// <summary>
    /// Each quality handler only stores a level and plays a sound; Update applies it on the next
    /// frame.
    /// </summary>
    public void Potato()
    {
        qualityNum = 0;
        fart.Play();
    }

    public void Meh()
    {
        qualityNum = 1;
        fart.Play();
    }
    public void Good()
    {
        qualityNum = 2;
        fart.Play();
    }

    public void Great()
    {
        qualityNum = 3;
        fart.Play();
    }

    public void Wowzers()
    {
        qualityNum = 4;
        fart.Play();
    }

    public void OhYeah()
    {
        qualityNum = 5;
        fart.Play();
    }

    public void Apply()
    {
        canvasSettings.SetActive(false);
        canvasMenu.SetActive(true);
        burp.Play();
    }


    /// <summary>
    /// Converts the linear slider value to decibels: 1 gives 0 dB, 0.5 about -6 dB and 0.1 gives
    /// -20 dB.
    /// </summary>
    public void SetMusicVolume(float musicVolume)
    {
        mixer.SetFloat(MIXER_MUSIC, Mathf.Log10(musicVolume) * 20);
    }

    public void SetSFXVolume(float sfxVolume)
    {
        mixer.SetFloat(MIXER_SFX, Mathf.Log10(sfxVolume) * 20);
    }

    /// <summary>
    /// Endless attract loop that fades in and out, then shows cameras 1 to 5 in turn before
    /// returning to camera 0. One pass waits 43.5 scaled seconds, about 62 real seconds at
    /// timeScale 0.7, and as its last step it starts a fresh copy of itself.
    /// </summary>
    IEnumerator MenuPlay()
    {
        fadeOut.SetActive(false);
        fadeIn.SetActive(true);
        yield return new WaitForSeconds(4.5f);
        fadeIn.SetActive(false);
        fadeOut.SetActive(true);
        yield return new WaitForSeconds(2f);
        fadeOut.SetActive(false);
        fadeIn.SetActive(true);
        // Cuts happen right after fadeOut ends and fadeIn starts; the previous camera is switched
        // off before the next is switched on.
        cam[0].GetComponent<Camera>().enabled = false;
        cam[1].GetComponent<Camera>().enabled = true;
        yield return new WaitForSeconds(2f);
        fadeIn.SetActive(false);
        yield return new WaitForSeconds(3f);
        fadeOut.SetActive(true);
        yield return new WaitForSeconds(2f);
        fadeOut.SetActive(false);
        fadeIn.SetActive(true);
        cam[1].GetComponent<Camera>().enabled = false;
        cam[2].GetComponent<Camera>().enabled = true;
        yield return new WaitForSeconds(2f);
        fadeIn.SetActive(false);
        yield return new WaitForSeconds(3f);
        fadeOut.SetActive(true);
        yield return new WaitForSeconds(2f);
        fadeOut.SetActive(false);
        fadeIn.SetActive(true);
        cam[2].GetComponent<Camera>().enabled = false;
        cam[3].GetComponent<Camera>().enabled = true;
        yield return new WaitForSeconds(2f);
        fadeIn.SetActive(false);
        yield return new WaitForSeconds(3f);
        fadeOut.SetActive(true);
        yield return new WaitForSeconds(2f);
        fadeOut.SetActive(false);
        fadeIn.SetActive(true);
        cam[3].GetComponent<Camera>().enabled = false;
        cam[4].GetComponent<Camera>().enabled = true;
        yield return new WaitForSeconds(2f);
        fadeIn.SetActive(false);
        yield return new WaitForSeconds(3f);
        fadeOut.SetActive(true);
        yield return new WaitForSeconds(2f);
        fadeOut.SetActive(false);
        fadeIn.SetActive(true);
        cam[4].GetComponent<Camera>().enabled = false;
        cam[5].GetComponent<Camera>().enabled = true;
        yield return new WaitForSeconds(2f);
        fadeIn.SetActive(false);
        yield return new WaitForSeconds(3f);
        fadeOut.SetActive(true);
        yield return new WaitForSeconds(2f);
        fadeOut.SetActive(false);
        fadeIn.SetActive(true);
        cam[5].GetComponent<Camera>().enabled = false;
        cam[0].GetComponent<Camera>().enabled = true;
        yield return new WaitForSeconds(2f);
        fadeOut.SetActive(true);
        StartCoroutine(MenuPlay());
    }

    /// <summary>
    /// The three scene coroutines share one timing: 1 second, bigFade shown, 2 more seconds, then
    /// the music stops and loading appears; only this new-game path waits another 0.5 second before
    /// loading.
    /// </summary>
    IEnumerator NewGameSequence()
    {
        yield return new WaitForSeconds(1f);
        bigFade.SetActive(true);
        yield return new WaitForSeconds(2f);
        music.Stop();
        loading.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(1);
    }

    IEnumerator LoadGameSequence()
    {
        yield return new WaitForSeconds(1f);
        bigFade.SetActive(true);
        yield return new WaitForSeconds(2f);
        music.Stop();
        loading.SetActive(true);
        // Opens the build index saved under AutoSave, which Start has already read into loadInt.
        SceneManager.LoadScene(loadInt);
    }

    IEnumerator LoadSurviveSequence()
    {
        yield return new WaitForSeconds(1f);
        bigFade.SetActive(true);
        yield return new WaitForSeconds(2f);
        music.Stop();
        loading.SetActive(true);
        // Fixed build index 12, the same index ThaiSequence loads at the end of its cutscene.
        SceneManager.LoadScene(12);
    }

    IEnumerator QuitGameSequence()
    {
        yield return new WaitForSeconds(1f);
        bigFade.SetActive(true);
        yield return new WaitForSeconds(2f);
        music.Stop();
        Application.Quit();
    }
}
