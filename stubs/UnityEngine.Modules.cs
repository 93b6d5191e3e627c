// Stand-in for Unity's modules beside the core: UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.AI, UnityEngine.Audio, UnityEngine.Video and UnityEngine.Events. Nothing is drawn,
// mixed, played or path-found: each keeps what was asked of it, under Unity's own names.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class Slider : MonoBehaviour
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        float sliderValue;

        public float minValue = 0;
        public float maxValue = 1;
        public SliderEvent onValueChanged = new SliderEvent();

        /// <summary>Held between minValue and maxValue; a changed value fires onValueChanged.</summary>
        public float value
        {
            get => sliderValue;
            set
            {
                float clamped = System.Math.Clamp(value, minValue, maxValue);
                if (clamped == sliderValue) return;
                sliderValue = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var listener in listeners.ToArray()) listener(arg0);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame, as in Unity.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = Host.sceneIndex };
    }
}

namespace UnityEngine.AI
{
    /// <summary>There is no navmesh: the agent keeps its speed and destination and does not move.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public float playbackSpeed = 1;
    }
}
