/*
 * Exercises MenuSequence on the title scene. It covers the camera preview, which buttons a saved
 * AutoSave value reveals, the scene each menu action loads, and the settings stored in PlayerPrefs
 * and applied to quality, the mixer and fullscreen. Menu seeds AutoSave, enables only the first
 * preview camera, and switches on the fade, the window toggle and fullscreen. Each test can then
 * watch the menu change them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Steamworks;
using Xunit;

/// <summary>The title menu, scene 0: MenuSequence as the scene joins it.</summary>
public class MenuTests : World
{
    MenuSequence Menu(int autoSave = 0)
    {
        // The AutoSave value picks the buttons and the save to load. With 3 only the load button
        // shows; with 10 survival shows as well and LoadGame opens scene 10.
        PlayerPrefs.SetInt("AutoSave", autoSave);
        var menu = Add<MenuSequence>();
        foreach (var cam in menu.cam.Skip(1)) cam.GetComponent<Camera>().enabled = false;
        menu.fadeIn.SetActive(true);
        menu.windowToggle.SetActive(true);
        menu.screenToggle.isOn = true;
        return menu;
    }

    [Fact]
    public void PreviewCyclesTheCamerasEverySevenScaledSeconds()
    {
        var menu = Menu();
        var seen = new System.Collections.Generic.List<int> { 0 };
        // Frames are 0.1 s at timeScale 0.7, so each one is 0.07 scaled seconds. At loop frame 88
        // (90 frames, 6.3 s) camera 0 is still on. At frame 100 (102 frames, 7.14 s) camera 1 is
        // on. After 601 frames (about 42 s) six switches give 0, 1, 2, 3, 4, 5 and back to 0.
        Host.Frame(0.1f);
        Assert.True(menu.fadeIn.activeSelf);
        Assert.Equal(0.7f, Time.timeScale);
        for (int frame = 0; frame < 600; frame++)
        {
            Host.Frame(0.1f);
            int on = System.Array.FindIndex(menu.cam, c => c.GetComponent<Camera>().enabled);
            Assert.Single(menu.cam, c => c.GetComponent<Camera>().enabled);
            // Only changes are recorded, so seen lists the cameras in the order they took over.
            if (on != seen.Last()) seen.Add(on);
            if (frame == 88) Assert.Equal(new[] { 0 }, seen);
            if (frame == 100) Assert.Equal(new[] { 0, 1 }, seen);
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 0 }, seen);
    }

    [Fact]
    public void ButtonsShowBySaveAndNewGameLoadsSceneOne()
    {
        var menu = Menu(3);
        Run(0.1f);
        Assert.True(menu.loadButton.activeSelf);
        Assert.False(menu.survivalButton.activeSelf);
        menu.music.Play();
        // NewGame plays the meow, starts the first fill animation and hides the window toggle. By
        // 5.3 s it has faded, stopped the music and loaded scene 1.
        menu.NewGame();
        Assert.True(menu.meow.isPlaying && Playing(menu.fill[0], "FillAnim"));
        Assert.False(menu.windowToggle.activeSelf);
        Run(5.3f);
        Assert.True(menu.bigFade.activeSelf && menu.loading.activeSelf);
        Assert.False(menu.music.isPlaying);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LoadGameSurvivalAndQuit()
    {
        var menu = Menu(10);
        Run(0.1f);
        Assert.True(menu.survivalButton.activeSelf);
        menu.LoadGame();
        Run(4.4f);
        Assert.Equal(10, SceneManager.GetActiveScene().buildIndex);

        menu = Menu();
        menu.LoadSurvive();
        Run(4.4f);
        Assert.Equal(12, SceneManager.GetActiveScene().buildIndex);

        menu = Menu();
        Add<SteamIntegration>();
        Run(0.1f);
        menu.QuitGame();
        Run(4.4f);
        Assert.False(SteamClient.IsValid);
    }

    [Fact]
    public void SettingsApplyQualityVolumesAndFullscreen()
    {
        var menu = Menu();
        Run(0.1f);
        menu.Settings();
        Assert.True(menu.canvasSettings.activeSelf && !menu.canvasMenu.activeSelf);
        // Wowzers selects quality 4. It is applied and stored, its button turns magenta and the
        // other five of the first six turn blue.
        menu.Wowzers();
        menu.screenToggle.isOn = false;
        Get<Slider>(menu, "musicSlider").value = 0.5f;
        Get<Slider>(menu, "sfxSlider").value = 0.1f;
        Run(0.1f);
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.Equal(4, PlayerPrefs.GetInt("Quality"));
        Assert.Equal(Color.magenta, menu.graphButton[4].GetComponent<Image>().color);
        Assert.All(menu.graphButton.Take(6).Where((b, i) => i != 4), b => Assert.Equal(Color.blue, b.GetComponent<Image>().color));
        Assert.False(Screen.fullScreen);
        var mixer = Get<AudioMixer>(menu, "mixer");
        Assert.True(mixer.GetFloat("MusicVolume", out float music));
        Assert.True(mixer.GetFloat("SFXVolume", out float sfx));
        // The sliders map to decibels as 20·log10 of their value: 0.5 gives −6.02 and 0.1 gives
        // −20.
        Assert.Equal(-6.02f, music, 2);
        Assert.Equal(-20f, sfx, 2);
        menu.Apply();
        Assert.True(menu.canvasMenu.activeSelf && !menu.canvasSettings.activeSelf);

        // A fresh menu reads back the stored slider, mixer volume and the static quality number.
        menu.gameObject.SetActive(false);
        var next = Menu();
        Run(0.1f);
        Assert.Equal(0.5f, Get<Slider>(next, "musicSlider").value);
        Assert.True(Get<AudioMixer>(next, "mixer").GetFloat("SFXVolume", out sfx));
        Assert.Equal(-20f, sfx, 2);
        Assert.Equal(4, MenuSequence.qualityNum);
    }

    [Fact]
    public void QualityOutsideZeroToFiveChangesNothing()
    {
        // A stored quality of 7 lies outside 0–5. The current level 3 stays, and every quality
        // button keeps white.
        PlayerPrefs.SetInt("Quality", 7);
        QualitySettings.SetQualityLevel(3);
        var menu = Menu();
        Run(0.2f);
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.All(menu.graphButton, b => Assert.Equal(Color.white, b.GetComponent<Image>().color));
    }
}
