// Starts the game's first scene, the title menu at build index 0, on the stand-in engine. It does the
// engine's part: creates the menu's objects as the scene file would, runs frames, clicks New Game as
// the button would, and runs until the next scene loads, printing what happens on the way.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static GameObject Make(string name, bool active, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (var type in components) go.AddComponent(type);
        go.SetActive(active);
        return go;
    }

    static AudioSource Sound(string name)
    {
        var source = Make(name, true, typeof(AudioSource)).GetComponent<AudioSource>();
        source.playOnAwake = name == "music";
        return source;
    }

    static void Main()
    {
        Make("Steam", true, typeof(SteamIntegration));
        var menu = Make("Menu", true).AddComponent<MenuSequence>();
        menu.cam = Enumerable.Range(0, 6).Select(i => Make("cam" + i, true, typeof(Camera))).ToArray();
        foreach (var cam in menu.cam.Skip(1)) cam.GetComponent<Camera>().enabled = false;
        menu.fadeOut = Make("fadeOut", false);
        menu.fadeIn = Make("fadeIn", true);
        menu.fill = Enumerable.Range(0, 4).Select(i => Make("fill" + i, true, typeof(Animation))).ToArray();
        menu.bigFade = Make("bigFade", false);
        menu.loading = Make("loading", false);
        menu.loadButton = Make("loadButton", false);
        menu.survivalButton = Make("survivalButton", false);
        menu.meow = Sound("meow");
        menu.music = Sound("music");
        menu.fart = Sound("fart");
        menu.burp = Sound("burp");
        menu.graphButton = Enumerable.Range(0, 6).Select(i => Make("graphButton" + i, true, typeof(Image))).ToArray();
        menu.canvasMenu = Make("canvasMenu", true);
        menu.canvasSettings = Make("canvasSettings", false);
        menu.windowToggle = Make("windowToggle", true);
        menu.screenToggle = Make("screenToggle", true, typeof(Toggle)).GetComponent<Toggle>();
        var serialized = BindingFlags.Instance | BindingFlags.NonPublic;
        typeof(MenuSequence).GetField("mixer", serialized).SetValue(menu, new AudioMixer());
        typeof(MenuSequence).GetField("musicSlider", serialized).SetValue(menu, Make("musicSlider", true, typeof(Slider)).GetComponent<Slider>());
        typeof(MenuSequence).GetField("sfxSlider", serialized).SetValue(menu, Make("sfxSlider", true, typeof(Slider)).GetComponent<Slider>());

        Console.WriteLine("Steam user (logged by SteamIntegration):");
        float seconds = 0;
        int shown = 0;
        void Frame()
        {
            Host.Frame(0.1f);
            seconds += 0.1f;
            int on = Array.FindIndex(menu.cam, c => c.GetComponent<Camera>().enabled);
            if (on != shown) Console.WriteLine($"{seconds,6:F1} s  preview camera cam[{shown}] -> cam[{on}]");
            shown = on;
        }
        while (seconds < 35) Frame();
        Console.WriteLine($"{seconds,6:F1} s  New Game clicked");
        menu.NewGame();
        while (SceneManager.GetActiveScene().buildIndex == 0 && seconds < 60) Frame();
        Console.WriteLine($"{seconds,6:F1} s  build index {SceneManager.GetActiveScene().buildIndex} loaded");
    }
}
