/*
 * Checks the pause menu against simulated input and time. Pause() builds a PauseGame with
 * references filled by World and switches on what a pause must stop. Each test then steps frames,
 * presses Cancel, or calls the menu's methods directly. Timing matters: Cancel counts only after
 * five seconds, Time.timeScale drops half a second after the panel opens, and the panel closes
 * about half a second after Continue.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The pause menu of a night: PauseGame with the player, the cats and the settings panel.</summary>
public class PauseTests : World
{
    /// <summary>
    /// World makes cats an inactive object with its own AudioSource. Activating it and parenting
    /// another Obj under it gives the two sources that the pause test counts.
    /// </summary>
    PauseGame Pause()
    {
        var pause = Add<PauseGame>();
        pause.player = Player();
        pause.cats.SetActive(true);
        Obj("cat").transform.SetParent(pause.cats.transform);
        pause.fadeIn.SetActive(true);
        pause.SFX.SetActive(true);
        pause.music.Play();
        return pause;
    }

    [Fact]
    public void CancelDoesNothingInTheFirstFiveSeconds()
    {
        var pause = Pause();
        Host.Press("Cancel");
        // 4.8 s stays under the five-second guard, so Cancel must change nothing and the fade-in
        // stays on.
        Run(4.8f);
        Assert.False(pause.pausePanel.activeSelf);
        Assert.True(pause.fadeIn.activeSelf);
    }

    [Fact]
    public void PauseFreezesTheNightAndContinueResumesIt()
    {
        var pause = Pause();
        Run(5.1f);
        Assert.False(pause.fadeIn.activeSelf);
        Host.Press("Cancel");
        Run(0.1f);
        Assert.True(Playing(pause.pausePanel, "PauseAnim") && pause.pausePanel.activeSelf);
        Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None);
        Assert.False(pause.music.isPlaying || pause.SFX.activeSelf);
        Assert.False(pause.player.GetComponent<FirstPersonController>().enabled || pause.player.GetComponent<SprayFire>().enabled);
        Assert.All(pause.cats.GetComponentsInChildren<AudioSource>(), a => Assert.False(a.enabled));
        Assert.Equal(2, pause.cats.GetComponentsInChildren<AudioSource>().Length);
        // 0.1 s after Cancel the panel is up but time still runs; only after a further 0.5 s is
        // timeScale 0.
        Assert.Equal(1f, Time.timeScale);
        Run(0.5f);
        Assert.Equal(0f, Time.timeScale);
        Host.Release("Cancel");
        Run(1f);

        pause.Continue();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(!Cursor.visible && Cursor.lockState == CursorLockMode.Locked);
        Assert.True(Playing(pause.pausePanel, "PauseAnim2") && pause.music.isPlaying);
        Assert.True(pause.player.GetComponent<FirstPersonController>().enabled && pause.player.GetComponent<SprayFire>().enabled);
        Assert.All(pause.cats.GetComponentsInChildren<AudioSource>(), a => Assert.True(a.enabled));
        Run(0.4f);
        Assert.True(pause.pausePanel.activeSelf);
        Run(0.2f);
        Assert.False(pause.pausePanel.activeSelf);
        Assert.True(pause.SFX.activeSelf);

        // Loading build index 4 first means that index 0 after Quit can only come from the quit's
        // own load.
        InScene(4);
        pause = Pause();
        pause.Quit();
        Run(0.1f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ContinueWithinHalfASecondKeepsTimeRunning()
    {
        var pause = Pause();
        Run(5.1f);
        // Continue at 0.2 s comes before the half-second freeze, so time must still run a second
        // later.
        pause.Pause();
        Run(0.2f);
        pause.Continue();
        Run(1f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseRightAfterContinueKeepsTheMenu()
    {
        var pause = Pause();
        Run(5.1f);
        Host.Press("Cancel");
        Run(1f);
        Host.Release("Cancel");
        // A new Cancel 0.2 s after Continue, while the panel is still closing, must leave the game
        // paused with SFX off.
        pause.Continue();
        Run(0.2f);
        Host.Press("Cancel");
        Run(1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pause.pausePanel.activeSelf);
        Assert.False(pause.SFX.activeSelf);
    }

    [Fact]
    public void PauseSettingsSetQualityAndVolumes()
    {
        var pause = Pause();
        Run(0.1f);
        pause.Settings();
        Assert.True(pause.settingsPanel.activeSelf && !pause.pausePanel.activeSelf);
        // OhYeah is expected to set and save quality level 5, giving button 5 one colour and the
        // first five another.
        pause.OhYeah();
        // musicSlider is private, so Get reads it; 0.1 on the slider must read back as -20 from
        // the mixer's MusicVolume.
        Get<Slider>(pause, "musicSlider").value = 0.1f;
        Run(0.1f);
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Equal(5, PlayerPrefs.GetInt("Quality"));
        Assert.Equal((Color)new Color32(255, 32, 196, 255), pause.graphButton[5].GetComponent<Image>().color);
        Assert.All(pause.graphButton.Take(5), b => Assert.Equal((Color)new Color32(0, 11, 255, 255), b.GetComponent<Image>().color));
        Assert.True(Get<AudioMixer>(pause, "mixer").GetFloat("MusicVolume", out float music));
        Assert.Equal(-20f, music, 2);
        pause.Apply();
        Assert.True(pause.pausePanel.activeSelf && !pause.settingsPanel.activeSelf);
        // The saved volume is checked once the pause object is off and must equal the slider's
        // 0.1.
        pause.gameObject.SetActive(false);
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("musicVolume"));
    }
}
