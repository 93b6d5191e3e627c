/*
 * Checks the story cutscenes by the subtitle lines they show, what they switch on at the end and
 * the scene index they load. Part builds a cutscene script and reparents every camera in its cam
 * array under it, with only the first active. Where the type has them, it fills subText with the
 * shared subtitle and nameText with a fresh Text. Play from World is handed the cameras, the
 * subtitle and a budget, and returns the subtitle strings seen in order. Chained parts get their
 * successor through a scene field and start inactive.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

/// <summary>The intro, the tutorial tour, the ending and the credits, each with one camera on at a time.</summary>
public class CutsceneTests : World
{
    /// <summary>A cutscene part whose cameras sit under its object, the first one on.</summary>
    static T Part<T>(Text subtitle) where T : Component
    {
        var part = Add<T>();
        var cam = Get<GameObject[]>(part, "cam");
        foreach (var c in cam) c.transform.SetParent(part.transform);
        cam[0].SetActive(true);
        // Only subText and nameText are considered, and only the ones the type declares. subText
        // gets the caller's Text so every part writes to the one the test reads.
        foreach (var field in new[] { "subText", "nameText" }.Select(n => typeof(T).GetField(n)).Where(f => f != null))
            field.SetValue(part, field.Name == "subText" ? subtitle : Add<Text>());
        return part;
    }

    [Fact]
    public void IntroPlaysTheCallAndLoadsTheTour()
    {
        var subtitle = Add<Text>();
        var intro = Part<IntroSceneScript>(subtitle);
        // The video player is disabled first, so the later assert shows that the intro itself
        // enables it.
        intro.screen.GetComponent<VideoPlayer>().enabled = false;
        var lines = Play(intro.cam, subtitle, 80);
        Assert.Equal("Hmm how can I make alot of money really fast?", lines[0]);
        // This only checks order: the reply line comes after the sign-up line.
        Assert.True(lines.IndexOf("hello?") > lines.IndexOf("Oh heck ya sign me up!"));
        Assert.Equal("Man I am so stoked! I am going to be swimming in cash it by the end of this week.", lines.Last());
        Assert.True(intro.screen.GetComponent<VideoPlayer>().enabled);
        Assert.True(intro.loading.activeSelf);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void IntroSkipLoadsTheTour()
    {
        var intro = Part<IntroSceneScript>(Add<Text>());
        // The skip button is up by 15.5 s. LoadTutorial hides it and starts the fade. Loading
        // shows by 2.1 s after the skip, and scene 2 is active by 2.6 s.
        Run(15.5f);
        Assert.True(intro.skipButton.activeSelf);
        intro.LoadTutorial();
        Assert.False(intro.skipButton.activeSelf);
        Assert.True(Playing(intro.fadeScreen, "FadeOutAnim"));
        Run(2.1f);
        Assert.True(intro.loading.activeSelf);
        Run(0.5f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TourHandsEachPartToTheNextAndLoadsTheFirstNight()
    {
        var subtitle = Add<Text>();
        var parts = new Component[]
        {
            Part<TutScene1>(subtitle), Part<TutScene2>(subtitle), Part<TutScene3>(subtitle), Part<TutScene4>(subtitle),
            Part<TutScene5>(subtitle), Part<TutScene6>(subtitle), Part<TutScene7>(subtitle), Part<TutScene8>(subtitle),
            Part<TutScene10>(subtitle), Part<TutScene11>(subtitle), Part<TutScene12>(subtitle)
        };
        // Each part's single field whose name starts with "scene" is pointed at the next part.
        // Single throws if a part has none or several. Every later part starts inactive so only
        // the first one runs.
        for (int i = 0; i < parts.Length - 1; i++)
        {
            parts[i].GetType().GetFields().Single(f => f.Name.StartsWith("scene")).SetValue(parts[i], parts[i + 1].gameObject);
            parts[i + 1].gameObject.SetActive(false);
        }
        var cameras = parts.SelectMany(p => Get<GameObject[]>(p, "cam")).ToList();
        var lines = Play(cameras, subtitle, 420);
        string[] eachPart =
        {
            "well hello there!", "cool", "yummy", "Magnificent!", "uhhh FANTASITC!", "ohhh that makes sense.",
            "Very amusing.", "Marvelous.", "Who is that?", "A playground?", "Even if it means risking my safety and sanity."
        };
        // Where keeps only the marker lines and Distinct drops repeats. The result must therefore
        // be exactly the 11 markers in part order, one per part.
        Assert.Equal(eachPart, lines.Where(eachPart.Contains).Distinct());
        // The first ten parts hand off and deactivate. The last one stays active to show its fade
        // and loading.
        Assert.All(parts.Take(10), p => Assert.False(p.gameObject.activeSelf));
        var last = (TutScene12)parts.Last();
        Assert.True(last.fadeOut.activeSelf && last.loading.activeSelf);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SkipSequenceLoadsItsScene()
    {
        var skip = Add<SkipSequence>();
        // With skipNum 3 the scene is still 0 at 2.1 s after LoadGame and becomes 3 by 3.1 s.
        skip.skipNum = 3;
        skip.skipButton.SetActive(true);
        skip.LoadGame();
        Assert.False(skip.skipButton.activeSelf);
        Assert.True(Playing(skip.fadeOut, "FadeOutAnim"));
        Run(2.1f);
        Assert.True(skip.loading.activeSelf);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(1f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void EndingPlaysTheHomecomingThenTheRideOff()
    {
        var subtitle = Add<Text>();
        var home = Part<EndScript1>(subtitle);
        var ride = Add<EndScript2>();
        // The ride is built separately, wired in as scene2 and kept inactive until the homecoming
        // hands over.
        home.scene2 = ride.gameObject;
        ride.gameObject.SetActive(false);
        ride.mathias.SetActive(true);
        // The homecoming's cameras are passed together with camCash.
        var lines = Play(home.cam.Append(home.camCash), subtitle, 65);
        Assert.Equal("Welcome back home Mr. and Mrs. Roffleburger!", lines[0]);
        Assert.Equal("Sounds like fun, you definitely desrved it!", lines.Last());
        Assert.False(home.gameObject.activeSelf);
        Assert.True(ride.loading.activeSelf);
        // By the end the ride's mathias object has moved to a z between 230 and 260.
        Assert.InRange(ride.mathias.transform.position.z, 230f, 260f);
        Assert.Equal(11, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void HolidayEndsInSceneTwelve()
    {
        var subtitle = Add<Text>();
        var holiday = Part<ThaiSequence>(subtitle);
        var lines = Play(holiday.cam, subtitle, 32);
        Assert.Equal(new[] { "Ahhh now this is the good life.", "What goes around comes around poop head!", "OH COME ON!" }, lines);
        Assert.InRange(holiday.koobu.transform.position.z, 190.5f, 192f);
        Assert.True(holiday.blackScreen.activeSelf && holiday.loading.activeSelf);
        Assert.Equal(12, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory]
    [InlineData(typeof(CreditsScript))]
    [InlineData(typeof(BetaCreditsScript))]
    [InlineData(typeof(DemoCreditsScript))]
    public void CreditsRollThenReturnToTheMenu(Type type)
    {
        // The credits start in scene 11 so that the return to 0 is visible. The skip test can also
        // see 11 while the fade runs.
        InScene(11);
        var credits = Add(type);
        // No cameras are passed; the cards are read from the bigCredits Text.
        var cards = Play(new GameObject[0], Get<Text>(credits, "bigCredits"), 95);
        Assert.StartsWith("thank you for playing", cards[0]);
        Assert.Equal("designed and developed by alex grey (pixel harbor)", cards[1]);
        Assert.True(Get<GameObject>(credits, "creditsPanel").activeSelf && Get<GameObject>(credits, "tarling").activeSelf);
        Assert.False(Get<GameObject>(credits, "skipButton").activeSelf);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory]
    [InlineData(typeof(CreditsScript))]
    [InlineData(typeof(BetaCreditsScript))]
    [InlineData(typeof(DemoCreditsScript))]
    public void SkipCreditsReturnsToTheMenu(Type type)
    {
        InScene(11);
        var credits = Add(type);
        // The skip button is up by 30 s. SkipCredits is invoked through reflection because the
        // type is only known from the theory data. The fade is on at once, loading shows by 2.6 s,
        // and scene 0 loads by 3.1 s.
        Run(30f);
        Assert.True(Get<GameObject>(credits, "skipButton").activeSelf);
        type.GetMethod("SkipCredits").Invoke(credits, null);
        Assert.True(Get<GameObject>(credits, "fadeOut").activeSelf);
        Run(2.6f);
        Assert.True(Get<GameObject>(credits, "loading").activeSelf);
        Assert.Equal(11, SceneManager.GetActiveScene().buildIndex);
        Run(0.5f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
