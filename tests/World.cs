using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a clean world and wires scripts as a scene would: every reference field that
/// the scene fills gets an object of its own. A script that logs an exception fails the test.
/// </summary>
public abstract class World : IDisposable
{
    static readonly Type[] kit =
    {
        typeof(Animation), typeof(Animator), typeof(Camera), typeof(AudioListener), typeof(AudioSource), typeof(BoxCollider),
        typeof(NavMeshAgent), typeof(MeshRenderer), typeof(SkinnedMeshRenderer), typeof(ParticleSystem), typeof(VideoPlayer), typeof(Image)
    };

    protected readonly StringWriter log = new StringWriter();

    protected World()
    {
        Host.Reset();
        DoorOpen.playerDead = TimeScript.timesUp = CreamTrigger.isTriggered = ChickenTrigger.hasChik = false;
        CatSpawner.koobuIsSpawn = CatSpawner.creamIsSpawn = CatSpawner.wumIsSpawn = CatSpawner.danIsSpawn = CatSpawner.weexIsSpawn = false;
        MenuSequence.qualityNum = 2;
        TimeScript2.elapsedTime = TimeScript2.bestTime = UnscaledTime.unscaledDeltaTime = PlayerCasting.distanceFromTarget = 0;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Host.Reset();
        Assert.DoesNotContain("Exception", log.ToString());
    }

    /// <summary>An object with the components that the scripts ask of the objects they are given.</summary>
    protected static GameObject Obj(string name, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        foreach (var type in kit) go.AddComponent(type);
        go.GetComponent<AudioSource>().playOnAwake = false;
        go.SetActive(active);
        return go;
    }

    /// <summary>The player, with the controller, interaction and spray that the scripts switch off.</summary>
    protected static GameObject Player()
    {
        var player = Obj("player");
        Add<FirstPersonController>(player);
        Add<PlayerInteract>(player);
        Add<SprayFire>(player);
        return player;
    }

    /// <summary>Adds a script, to a new object or the one given, and fills its empty reference fields.</summary>
    protected static T Add<T>(GameObject on = null) where T : Component => (T)Add(typeof(T), on);

    protected static Component Add(Type type, GameObject on = null)
    {
        var script = (on ?? Obj(type.Name)).AddComponent(type);
        foreach (var field in Fields(type).Where(f => f.GetValue(script) == null)) field.SetValue(script, Make(field.FieldType, field.Name));
        return script;
    }

    static IEnumerable<FieldInfo> Fields(Type type)
    {
        for (; type != typeof(MonoBehaviour); type = type.BaseType)
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                    yield return f;
    }

    /// <summary>Objects of a field: GameObjects start inactive, components on active objects, arrays of twelve.</summary>
    static object Make(Type type, string name)
    {
        if (type.IsArray)
        {
            var array = Array.CreateInstance(type.GetElementType(), 12);
            for (int i = 0; i < 12; i++) array.SetValue(Make(type.GetElementType(), name + i), i);
            return array;
        }
        if (type == typeof(GameObject)) return Obj(name, false);
        if (type == typeof(AudioMixer)) return new AudioMixer();
        if (!typeof(Component).IsAssignableFrom(type)) return null;
        var go = Obj(name);
        return go.GetComponent(type) ?? go.AddComponent(type);
    }

    /// <summary>Reads a field of any access, as the inspector shows it.</summary>
    protected static T Get<T>(object o, string field) =>
        (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);

    protected static void Run(float seconds, float frame = 0.1f) => Host.Run(seconds, frame);

    /// <summary>Loads the scene with that build index, so that a later load can be told from it.</summary>
    protected static void InScene(int index)
    {
        SceneManager.LoadScene(index);
        Run(0.1f);
    }

    /// <summary>Sends a trigger or particle message to target from a new object with the tag, as physics does.</summary>
    protected static void Touch(Component target, string tag, string message = "OnTriggerEnter")
    {
        var other = new GameObject(tag) { tag = tag };
        target.SendMessage(message, message == "OnParticleCollision" ? other : other.AddComponent<BoxCollider>());
    }

    protected static List<GameObject> Named(string name) => Host.objects.Where(o => o.name == name).ToList();

    protected static bool Playing(GameObject go, string clip) => go.GetComponent<Animation>().IsPlaying(clip);
    protected static bool State(GameObject go, string state) => go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    /// <summary>
    /// Runs a cutscene in frames of 0.2 s, failing on any frame where more than one of the cameras is
    /// active, and returns the subtitles in the order they were shown.
    /// </summary>
    protected static List<string> Play(IEnumerable<GameObject> cameras, Text subtitle, float seconds)
    {
        var shown = new List<string>();
        for (int frame = 0; frame < seconds * 5; frame++)
        {
            Host.Frame(0.2f);
            Assert.True(cameras.Count(c => c.activeInHierarchy) <= 1, $"two cameras on at {frame * 0.2f:F1} s: {string.Join(", ", cameras.Where(c => c.activeInHierarchy).Select(c => c.name))}");
            if (subtitle.text != "" && shown.LastOrDefault() != subtitle.text) shown.Add(subtitle.text);
        }
        return shown;
    }
}
