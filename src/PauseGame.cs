/*
 * Handles the in-level pause menu and its settings panel. Cancel opens the pause panel once
 * canPause is true, which EnablePause sets 5 s after start. Pause disables player control and cat
 * audio and freezes time 0.5 s later, and Continue undoes this. Graphics quality is held in the
 * static MenuSequence.qualityNum: the six preset buttons set it, and Update applies it to
 * QualitySettings, highlights the matching button and saves it to PlayerPrefs. The volume sliders
 * drive two exposed AudioMixer parameters, and their values are saved when the component is
 * disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class PauseGame : MonoBehaviour
{
    public GameObject pausePanel;
    public GameObject settingsPanel; 
    public AudioSource music;
    public GameObject player;
    /// <summary>
    /// This is false while paused and during the first 5 s. It guards Cancel, so holding the button
    /// does not call Pause repeatedly.
    /// </summary>
    public bool canPause;
    public AudioSource fart;
    public GameObject fadeIn;
    public GameObject SFX;
    public GameObject cats;

    // Settings
    [SerializeField] private Slider musicSlider;
    [SerializeField] private Slider sfxSlider;
    [SerializeField] private AudioMixer mixer;

    /// <summary>
    /// Update indexes entries 0 to 5, so the array needs at least six elements, one per quality
    /// level.
    /// </summary>
    public GameObject[] graphButton;

    public float musicVolume;
    public float sfxVolume;

    /// <summary>
    /// These are the names of exposed mixer parameters and must match the ones set up in the
    /// AudioMixer asset.
    /// </summary>
    public const string MIXER_MUSIC = "MusicVolume";
    public const string MIXER_SFX = "SFXVolume";
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(EnablePause());
        // Assigning a value that differs from the slider's current one fires onValueChanged, so
        // the listeners added in Awake push the saved volume to the mixer.
        musicSlider.value = PlayerPrefs.GetFloat("musicVolume", 1f);
        sfxSlider.value = PlayerPrefs.GetFloat("sfxVolume", 1f);
        // With no saved value, the default level 2 is used.
        MenuSequence.qualityNum = PlayerPrefs.GetInt("Quality", 2);
    }

    private void Awake()
    {
        // The listeners are registered in Awake, which runs before Start, so the slider values set
        // in Start reach the mixer.
        musicSlider.onValueChanged.AddListener(SetMusicVolume);
        sfxSlider.onValueChanged.AddListener(SetSFXVolume);
    }

    void OnDisable() 
    {
        // Volumes are saved only when the component is disabled, such as when the scene unloads,
        // not on each slider change.
        PlayerPrefs.SetFloat("musicVolume", musicSlider.value);
        PlayerPrefs.SetFloat("sfxVolume", sfxSlider.value);
    }

    // Update is called once per frame
    void Update()
    {
        // GetButton stays true while the button is held, so clearing canPause before calling Pause
        // makes this run once per press.
        if (Input.GetButton("Cancel") && canPause == true)
        {
            canPause = false;
            Pause();
        }

        // GRAPHIC SETTINGS
        PlayerPrefs.SetInt("Quality", MenuSequence.qualityNum);

        // The quality number is saved and reapplied on each frame, so a choice made here or in the
        // menu persists without a separate save step. A value outside 0 to 5 matches no branch and
        // leaves the quality level and button colours as they were.
        if (MenuSequence.qualityNum == 0)
        {
            QualitySettings.SetQualityLevel(0);
            // The selected level's button is tinted pink and the other five are tinted blue.
            graphButton[0].GetComponent<Image>().color = new Color32 (255, 32, 196, 255);
            graphButton[1].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[2].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[3].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[4].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[5].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
        }

        if (MenuSequence.qualityNum == 1)
        {
            QualitySettings.SetQualityLevel(1);
            graphButton[1].GetComponent<Image>().color = new Color32(255, 32, 196, 255);
            graphButton[0].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[2].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[3].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[4].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[5].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
        }

        if (MenuSequence.qualityNum == 2)
        {
            QualitySettings.SetQualityLevel(2);
            graphButton[2].GetComponent<Image>().color = new Color32(255, 32, 196, 255);
            graphButton[0].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[1].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[3].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[4].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[5].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
        }

        if (MenuSequence.qualityNum == 3)
        {
            QualitySettings.SetQualityLevel(3);
            graphButton[3].GetComponent<Image>().color = new Color32(255, 32, 196, 255);
            graphButton[0].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[1].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[2].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[4].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[5].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
        }

        if (MenuSequence.qualityNum == 4)
        {
            QualitySettings.SetQualityLevel(4);
            graphButton[4].GetComponent<Image>().color = new Color32(255, 32, 196, 255);
            graphButton[0].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[1].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[2].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[3].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[5].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
        }

        if (MenuSequence.qualityNum == 5)
        {
            QualitySettings.SetQualityLevel(5);
            graphButton[5].GetComponent<Image>().color = new Color32(255, 32, 196, 255);
            graphButton[0].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[1].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[2].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[3].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
            graphButton[4].GetComponent<Image>().color = new Color32(0, 11, 255, 255);
        }
    }

    public void Pause()
    {
        fart.Play();
        pausePanel.SetActive(true);
        pausePanel.GetComponent<Animation>().Play("PauseAnim");
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        music.Pause();
        // SFX stays off until ResumeTime finds the game still running 0.5 s after Continue.
        SFX.SetActive(false);
        player.GetComponent<FirstPersonController>().enabled = false;
        player.GetComponent<SprayFire>().enabled = false;
        cats.GetComponentInChildren<AudioSource>().enabled = false;
        foreach (AudioSource a in cats.GetComponentsInChildren<AudioSource>())
        {
            a.enabled = false; 
        }

        // Time stops only after a 0.5 s delay, which lets the pause panel's opening animation play
        // first.
        StartCoroutine(PauseTime());
    }

    public void Continue()
    {
        fart.Play();
        canPause = true;
        // timeScale is restored before ResumeTime starts because WaitForSeconds counts scaled time
        // and would never finish at 0.
        Time.timeScale = 1f;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        pausePanel.GetComponent<Animation>().Play("PauseAnim2");
        music.Play();
        player.GetComponent<FirstPersonController>().enabled = true;
        player.GetComponent<SprayFire>().enabled = true;
        foreach (AudioSource a in cats.GetComponentsInChildren<AudioSource>())
        {
            a.enabled = true; 
        }
        StartCoroutine(ResumeTime());
    }

    public void Quit()
    {
        SceneManager.LoadScene(0);
    }

    // SETTINGS
    public void Settings()
    {
        pausePanel.SetActive(false);
        settingsPanel.SetActive(true);
        fart.Play();
    }

    public void Potato()
    {
        // Each of the six preset handlers only sets the number and plays a click; Update applies
        // the level, highlights the button and saves it on the next frame.
        MenuSequence.qualityNum = 0;
        fart.Play();
    }

    public void Meh()
    {
        MenuSequence.qualityNum = 1;
        fart.Play();
    }

    public void Good()
    {
        MenuSequence.qualityNum = 2;
        fart.Play();
    }

    public void Great()
    {
        MenuSequence.qualityNum = 3;
        fart.Play();
    }

    public void Wowzers()
    {
        MenuSequence.qualityNum = 4;
        fart.Play();
    }

    public void OhYeah()
    {
        MenuSequence.qualityNum = 5;
        fart.Play();
    }

    public void Apply()
    {
        pausePanel.SetActive(true);
        settingsPanel.SetActive(false);
        fart.Play();
    }

    public void SetMusicVolume(float musicVolume)
    {
        // This converts the linear slider value to decibels: 1 gives 0 dB, 0.5 gives about -6 dB,
        // and 0.1 gives -20 dB.
        mixer.SetFloat(MIXER_MUSIC, Mathf.Log10(musicVolume) * 20);
    }

    public void SetSFXVolume(float sfxVolume)
    {
        mixer.SetFloat(MIXER_SFX, Mathf.Log10(sfxVolume) * 20);
    }

    IEnumerator PauseTime()
    {
        yield return new WaitForSeconds(0.5f);
        // If Continue ran during the wait, canPause is true again and time is left running.
        if (canPause == false)
        {
            Time.timeScale = 0f;
        }
    }

    IEnumerator ResumeTime()
    {
        yield return new WaitForSeconds(0.5f);
        // A new pause within the 0.5 s keeps the panel up and SFX off.
        if (canPause == true)
        {
            pausePanel.SetActive(false);
            SFX.SetActive(true);
        }
    }

    IEnumerator EnablePause()
    {
        // Pausing stays blocked for the first 5 s while the fade-in plays.
        yield return new WaitForSeconds(5f);
        fadeIn.SetActive(false);
        canPause = true;
    }
}
