/*
 * Checks the two shift clocks, both cat spawners, two survival cats and the unscaled timer. Tests
 * shrink limits and raise timeSpeed so timers run out within seconds. They then find clones by
 * name through Named and Spawned. Spawn flags are cleared by hand when a test needs a cat to come
 * back.
 */
using System.Linq;
using Steamworks.Data;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The night shift's clocks and the two cat spawners.</summary>
public class ShiftTests : World
{
    [Fact]
    public void ShiftClockEndsTheNightInAWin()
    {
        var clock = Add<TimeScript>();
        // The win script sits on the clock's gameWin object, so switching gameWin on when time
        // runs out starts the win sequence.
        var win = Add<GameWinScript>(clock.gameWin);
        clock.maxTime = 10;
        clock.player = Player();
        clock.ammoDisplay.SetActive(true);
        clock.catSpawner.SetActive(true);
        win.walkSounds.SetActive(true);
        win.backgroundMusic.Play();
        win.sceneNum = 4;
        // With maxTime 10 the text reads 00:09 at 6.1 s, and the night must end between 6.1 and
        // 6.7 s.
        Run(6.1f);
        Assert.Equal("00:09", clock.timeText.text);
        Assert.False(TimeScript.timesUp || clock.gameWin.activeSelf);
        Run(0.6f);
        Assert.True(TimeScript.timesUp && clock.gameWin.activeSelf);
        Assert.False(clock.ammoDisplay.activeSelf || clock.catSpawner.activeSelf);
        Assert.False(clock.player.GetComponent<FirstPersonController>().enabled || clock.player.GetComponent<PlayerInteract>().enabled || clock.player.GetComponent<SprayFire>().enabled);

        Run(0.1f);
        Assert.False(win.walkSounds.activeSelf || win.backgroundMusic.isPlaying);
        Assert.True(win.alarmSound.isPlaying && Cursor.visible && Cursor.lockState == CursorLockMode.None);
        // The fade must start about 2.6 s into the win, YEAH and GameOverAnim by 4.6 s, and the
        // proceed button by 7.1 s.
        Run(2.5f);
        Assert.True(Playing(win.fadeOut, "FadeOutAnim") && !win.YEAH.isPlaying);
        Run(2f);
        Assert.True(win.YEAH.isPlaying && Playing(win.gameWin, "GameOverAnim") && !win.proceed.activeSelf);
        Run(2.5f);
        Assert.True(win.happyFlute.isPlaying && win.proceed.activeSelf);
        // NextLevel must show the loading screen and keep scene 0 for 2.9 s, then load sceneNum 4
        // by 3.1 s.
        win.NextLevel();
        Run(2.9f);
        Assert.True(win.loading.activeSelf);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(0.2f);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SurvivalClockKeepsTheBestTimeAndUnlocksFiveMinutes()
    {
        Add<SteamIntegration>();
        var clock = Add<TimeScript2>();
        // After 10.1 s the clock reads 00:10 and a best time of 10 is saved.
        Run(10.1f);
        Assert.Equal("00:10", clock.timeText.text);
        Assert.Equal(10f, PlayerPrefs.GetFloat("BestTime"), 0);
        InScene(12);
        clock = Add<TimeScript2>();
        // A shorter second run must leave the best time at 10.
        Run(5.1f);
        Assert.Equal("00:05", clock.timeText.text);
        Assert.Equal(10f, TimeScript2.bestTime, 0);
        // Runs in 1 s frames: about 295 s gives no ACH_TIME, and the next 6 s pass five minutes,
        // unlock it and save 301 as the best time.
        Run(290f, 1f);
        Assert.False(new Achievement("ACH_TIME").State);
        Run(6f, 1f);
        Assert.True(new Achievement("ACH_TIME").State);
        Assert.Equal(301f, PlayerPrefs.GetFloat("BestTime"), 0);
    }

    /// <summary>
    /// Puts point i at (i, 0, z), so every point is distinct and a cat's z tells which array it
    /// came from.
    /// </summary>
    static void Spread(GameObject[] points, float z)
    {
        for (int i = 0; i < points.Length; i++) points[i].transform.position = new Vector3(i, 0, z);
    }

    /// <summary>
    /// Fails unless exactly one clone has the name, then returns its position.
    /// </summary>
    static Vector3 Spawned(string name) => Assert.Single(Named(name + "(Clone)")).transform.position;

    [Fact]
    public void StorySpawnerBringsEachCatBackAtItsLimit()
    {
        var spawner = Add<CatSpawner>();
        // Limits of 3 at timeSpeed 2 must bring every cat between 1.4 and 1.6 s.
        spawner.timeSpeed = 2;
        spawner.koobuTime = spawner.creamTime = spawner.wumTime = spawner.danTime = spawner.weexTime = 3;
        Spread(spawner.koobuSpawn, 1);
        Spread(spawner.creamSpawn, 2);
        Spread(spawner.wumSpawn, 3);
        Spread(spawner.weexSpawn, 4);
        // danSpawn is a single point, so dan must appear exactly there.
        spawner.danSpawn.transform.position = new Vector3(9, 9, 9);
        Run(1.4f);
        Assert.Empty(Named("poof(Clone)"));
        Run(0.2f);
        Assert.Contains(Spawned("koobu"), spawner.koobuSpawn.Select(p => p.transform.position));
        Assert.Contains(Spawned("creamsicle"), spawner.creamSpawn.Select(p => p.transform.position));
        Assert.Contains(Spawned("weex"), spawner.weexSpawn.Select(p => p.transform.position));
        Assert.Equal(new Vector3(9, 9, 9), Spawned("dan"));
        // Wumbo is not cloned; the existing object must move to a wumSpawn point and turn mad.
        Assert.Contains(spawner.wumbo.transform.position, spawner.wumSpawn.Select(p => p.transform.position));
        Assert.True(spawner.wumbo.GetComponent<Animator>().GetBool("IsMad") && State(spawner.wumbo, "CatMad") && spawner.wumMeow.activeSelf);
        Assert.Equal(4, Named("poof(Clone)").Count);
        Assert.True(spawner.poofSound.isPlaying && spawner.creamMeow.playOnAwake);
        Assert.True(CatSpawner.koobuIsSpawn && CatSpawner.creamIsSpawn && CatSpawner.wumIsSpawn && CatSpawner.danIsSpawn && CatSpawner.weexIsSpawn);
        // While koobuIsSpawn stays true, no second koobu may come. Clearing it must bring one
        // within 1.6 s.
        Run(3f);
        Assert.Single(Named("koobu(Clone)"));
        CatSpawner.koobuIsSpawn = false;
        Run(1.6f);
        Assert.Equal(2, Named("koobu(Clone)").Count);
    }

    [Fact]
    public void SurvivalSpawnerShowsItsTimersAndSpawnsEveryCat()
    {
        var spawner = Add<CatSpawner2>();
        spawner.timeSpeed = 1;
        Spread(spawner.danSpawn, 5);
        Spread(spawner.wumSpawn, 3);
        Run(0.2f);
        Assert.All(spawner.timerText.Take(5), t => Assert.Equal("0.1", t.text));
        // At timeSpeed 20 every cat must spawn within 1.1 s, with three poof clones.
        spawner.timeSpeed = 20;
        Run(1.1f);
        Assert.Single(Named("koobu(Clone)"));
        Assert.Single(Named("creamsicle(Clone)"));
        Assert.Single(Named("weex(Clone)"));
        Assert.Contains(Spawned("dan"), spawner.danSpawn.Select(p => p.transform.position));
        Assert.Contains(spawner.wumbo.transform.position, spawner.wumSpawn.Select(p => p.transform.position));
        Assert.Equal(3, Named("poof(Clone)").Count);
        Assert.True(CatSpawner.koobuIsSpawn && CatSpawner.creamIsSpawn && CatSpawner.wumIsSpawn && CatSpawner.danIsSpawn && CatSpawner.weexIsSpawn);
    }

    [Fact]
    public void SurvivalSpawnerPicksARandomPointForDan()
    {
        // A fixed seed makes the draws repeatable. Six rounds that clear danIsSpawn must put dan
        // at more than one x, meaning more than one spawn point.
        Random.InitState(1);
        var spawner = Add<CatSpawner2>();
        spawner.timeSpeed = 20;
        Spread(spawner.danSpawn, 5);
        for (int round = 0; round < 6; round++)
        {
            Run(0.8f);
            CatSpawner2.danIsSpawn = false;
        }
        Assert.True(Named("dan(Clone)").Select(d => d.transform.position.x).Distinct().Count() > 1);
    }

    [Fact]
    public void SurvivalSpawnerWaitsARandomTimeAcrossItsRange()
    {
        Random.InitState(1);
        var spawner = Add<CatSpawner2>();
        spawner.timeSpeed = 1;
        var waits = new float[4];
        for (int round = 0; round < 4; round++)
        {
            int spawned = Named("koobu(Clone)").Count;
            float waited = 0;
            // Counts 0.1 s frames until a new koobu clone appears. That wait is stored, then a
            // second passes and the flag is cleared to start the next round.
            for (; Named("koobu(Clone)").Count == spawned; waited += 0.1f) Run(0.1f);
            waits[round] = waited;
            Run(1f);
            CatSpawner2.koobuIsSpawn = false;
        }
        // Every wait must lie between 4.9 and 16.2 s, and at least one above 9, so the draws cover
        // the range.
        Assert.All(waits, w => Assert.InRange(w, 4.9f, 16.2f));
        Assert.Contains(waits, w => w > 9);
    }

    [Fact]
    public void SurvivalCatDealtWithComesBack()
    {
        var spawner = Add<CatSpawner2>();
        spawner.timeSpeed = 10;
        // DanScript goes on the object the spawner clones, so each dan clone carries it.
        var dan = Add<DanScript>(spawner.dan);
        dan.dan = dan.gameObject;
        Run(1.5f);
        var first = Assert.Single(Named("dan(Clone)"));
        // The first dan, once looked at, must be gone within 2.7 s, and a second must appear
        // within 1.5 s more.
        Touch(first.GetComponent<DanScript>(), "PlayerLook");
        Run(2.7f);
        Assert.False(first.activeSelf);
        Run(1.5f);
        Assert.Equal(2, Named("dan(Clone)").Count);
    }

    [Fact]
    public void SurvivalWumboCountsDownOnceSpawned()
    {
        var spawner = Add<CatSpawner2>();
        spawner.timeSpeed = 10;
        var wumbo = Add<WUMscript>(spawner.wumbo);
        wumbo.wumbo = wumbo.gameObject;
        wumbo.gameObject.SetActive(true);
        Obj("body").transform.SetParent(wumbo.transform);
        Obj("mesh").transform.SetParent(wumbo.transform);
        // An attack limit of 1 with timeSpeed 10 must see wumbo spawn and kill the player within 3
        // s.
        wumbo.wumAttackTimeMax = 1;
        wumbo.player = Player();
        Run(3f);
        Assert.True(DoorOpen.playerDead && wumbo.gameOverSeq.activeSelf);
    }

    [Fact]
    public void UnscaledTimeAddsTheRealSecondsEvenWhenPaused()
    {
        // The total must reach 1 after a second, then 2 after another second with timeScale 0.
        Add<UnscaledTime>();
        Run(1f);
        Assert.Equal(1f, UnscaledTime.unscaledDeltaTime, 3);
        Time.timeScale = 0;
        Run(1f);
        Assert.Equal(2f, UnscaledTime.unscaledDeltaTime, 3);
    }
}
