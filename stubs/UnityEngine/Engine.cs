// Stand-in for the Unity engine, not the engine: input, maths, random numbers, sound and scenes.
using System;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Input
    {
        /// <summary>
        /// True during the one frame after the host's right click.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 1 && Player.rightClick;
        }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        public static float Clamp(float value, float min, float max)
        {
            return Math.Max(min, Math.Min(max, value));
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// The same seed repeats the same run.
        /// </summary>
        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// max is exclusive; min when max is not above min.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public class AudioSource
    {
        /// <summary>
        /// The sound device: the clip's name goes to the log.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.Error.WriteLine("sound: " + clip.name);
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
        /// <summary>
        /// At the end of the frame every scene object goes and the scene of that build index is
        /// built again.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Player.sceneToLoad = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Player.activeScene };
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using System.Collections.Generic;

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : MonoBehaviour
    {
        float current;
        public float maxValue = 1;

        /// <summary>
        /// Kept between 0 and maxValue.
        /// </summary>
        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, 0, maxValue);
        }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Dropdown : MonoBehaviour
    {
        public int value;
        public List<OptionData> options = new List<OptionData>();

        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }
    }
}

namespace UnityEngine.Events
{
    using System.Collections.Generic;

    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var listener in listeners.ToArray())
            {
                listener();
            }
        }

        /// <summary>
        /// A copy whose listeners bound to copied components call the copies.
        /// </summary>
        internal UnityEvent Remapped(Dictionary<Object, Object> map)
        {
            var copy = new UnityEvent();
            foreach (var listener in listeners)
            {
                copy.AddListener(listener.Target is Object target && map.TryGetValue(target, out var mapped)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), mapped, listener.Method)
                    : listener);
            }
            return copy;
        }
    }
}
