/*
 * Runs the game over and destruction screens, in story and survival forms, on a night faked to be
 * in progress. It checks their timed sequence, the scene they reload or leave for, and the Steam
 * client's start and shutdown. Screen switches on each listed object field the type has, starts
 * both audio sources and sets sceneNum to 6. The tests can then see each screen turn these off and
 * reload index 6.
 */
using System;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The game over and destruction screens, and Steam's start and end.</summary>
public class EndScreenTests : World
{
    /// <summary>An end screen on a night in progress: what it turns off is on, the music plays.</summary>
    static Component Screen(Type type)
    {
        var screen = Add(type);
        // Names the type does not declare are skipped, and a value that is not a GameObject
        // becomes null through as and is skipped too.
        foreach (var name in new[] { "walkSounds", "wumMeow", "catSpawner", "TimerText", "Timer", "ammoDisplay", "player" })
            (type.GetField(name)?.GetValue(screen) as GameObject)?.SetActive(true);
        Get<AudioSource>(screen, "backgroundMusic").Play();
        Get<AudioSource>(screen, "Ambience").Play();
        // Unlike the lookups above, sceneNum is not null-checked, so every screen type passed here
        // must declare it.
        type.GetField("sceneNum").SetValue(screen, 6);
        return screen;
    }

    static T Screen<T>() where T : Component => (T)Screen(typeof(T));

    [Fact]
    public void GameOverPlaysOutThenReplays()
    {
        var over = Screen<GameOverScript>();
        Run(0.1f);
        Assert.False(over.walkSounds.activeSelf || over.wumMeow.activeSelf || over.catSpawner.activeSelf || over.Timer.activeSelf || over.TimerText.activeSelf || over.ammoDisplay.activeSelf);
        Assert.False(over.backgroundMusic.isPlaying);
        Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None);
        // Game over timeline: the fade is at 2.6 s and the game over card at 4.6 s with the
        // ambience stopped. The buttons and flute come at 7.1 s. After Replay, loading shows at
        // 2.6 s and scene 6 is active by 3.1 s.
        Run(2.5f);
        Assert.True(over.fadeOut.activeSelf && Playing(over.fadeOut, "FadeOutAnim") && !over.gameOver.activeSelf);
        Run(2f);
        Assert.True(over.AWW.isPlaying && over.gameOver.activeSelf && Playing(over.gameOver, "GameOverAnim") && !over.Ambience.isPlaying);
        Assert.False(over.button[0].activeSelf);
        Run(2.5f);
        Assert.True(over.sadFlute.isPlaying && over.button[0].activeSelf && over.button[1].activeSelf && Playing(over.button[1], "ButtonAnim"));
        over.Replay();
        Assert.True(!over.sadFlute.isPlaying && over.buttonClick.isPlaying && Playing(over.button[0], "ButtonAnim2") && Playing(over.gameOver, "GameOverAnim2"));
        Run(2.6f);
        Assert.True(over.loading.activeSelf);
        Run(0.5f);
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void DestructionPlaysOutThenReplays()
    {
        var boom = Screen<DestructScript>();
        // Destruction timeline: koobu's camera at 0.1 s, then the destruct camera at 2.0 s,
        // explosions at 4.0 s, fire at 4.3 s, fade at 6.8 s, the card at 8.8 s and the buttons at
        // 11.3 s.
        Run(0.1f);
        Assert.True(DoorOpen.playerDead && boom.koobuDestruct.activeSelf && boom.koobuCam.activeSelf);
        Assert.False(boom.player.activeSelf || boom.catSpawner.activeSelf || boom.backgroundMusic.isPlaying);
        Run(1.9f);
        Assert.True(boom.destructCam.activeSelf && !boom.koobuCam.activeSelf && !boom.explosions.activeSelf);
        Run(2f);
        Assert.True(boom.explosions.activeSelf && boom.explodeSounds.isPlaying && !boom.fire.activeSelf);
        Run(0.3f);
        Assert.True(boom.fire.activeSelf && boom.fireSound.isPlaying && !boom.fadeOut.activeSelf);
        Run(2.5f);
        Assert.True(boom.fadeOut.activeSelf && !boom.gameOver.activeSelf);
        Run(2f);
        Assert.True(boom.gameOver.activeSelf && boom.AWW.isPlaying && !boom.button[0].activeSelf);
        Run(2.5f);
        Assert.True(boom.button[0].activeSelf && boom.button[1].activeSelf && boom.sadFlute.isPlaying);
        boom.Replay();
        Run(3.1f);
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory]
    [InlineData(typeof(GameOverScript))]
    [InlineData(typeof(GameOverSurv))]
    [InlineData(typeof(DestructScript))]
    [InlineData(typeof(DestructSurv))]
    public void QuitReturnsToTheMenu(Type type)
    {
        // Quitting from scene 5 keeps it active through 3.0 s and has loaded scene 0 by 3.2 s.
        InScene(5);
        var screen = Screen(type);
        Run(0.1f);
        type.GetMethod("Quit").Invoke(screen, null);
        Run(2.9f);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Run(0.2f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory]
    [InlineData(typeof(GameOverSurv), 8.1f)]
    [InlineData(typeof(DestructSurv), 12.3f)]
    public void SurvivalScreensShowTheTimes(Type type, float shownAt)
    {
        // 125.7 s is 2 min 5.7 s and shows as "02:05", so seconds are truncated. 3725 s shows as
        // "62:05", so minutes are not folded into hours.
        TimeScript2.elapsedTime = 125.7f;
        TimeScript2.bestTime = 3725f;
        var screen = Screen(type);
        // The time objects must still be hidden 0.2 s before shownAt and visible at shownAt.
        Run(shownAt - 0.2f);
        Assert.False(Get<GameObject>(screen, "currentTimeObj").activeSelf);
        Run(0.2f);
        Assert.True(Get<GameObject>(screen, "currentTimeObj").activeSelf && Get<GameObject>(screen, "bestTimeObj").activeSelf);
        Assert.Equal("02:05", Get<Text>(screen, "currentTimeText").text);
        Assert.Equal("62:05", Get<Text>(screen, "bestTimeText").text);
    }

    [Fact]
    public void SteamStartsLogsTheUserAndShutsDownOnQuit()
    {
        Add<SteamIntegration>();
        Run(0.1f);
        Assert.True(SteamClient.IsValid);
        Assert.Contains(SteamClient.Name, log.ToString());
        // Application.Quit is enough to shut the Steam client down.
        Application.Quit();
        Assert.False(SteamClient.IsValid);
    }

    [Fact]
    public void FailedSteamStartIsLoggedAndTheSceneCarriesOn()
    {
        Add<SteamIntegration>();
        Run(0.1f);
        // A second SteamIntegration fails to initialize and logs "already initialized". The first
        // client stays valid and UnscaledTime still reports the 0.5 s step.
        Add<SteamIntegration>();
        Add<UnscaledTime>();
        Run(0.5f);
        Assert.Contains("already initialized", log.ToString());
        Assert.True(SteamClient.IsValid);
        Assert.Equal(0.5f, UnscaledTime.unscaledDeltaTime, 3);
        // The shared log is cleared so that this expected error does not remain in it.
        log.GetStringBuilder().Clear();
    }
}
