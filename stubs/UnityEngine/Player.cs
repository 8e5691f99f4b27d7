// Stand-in for the Unity engine, not the engine: the player loop, the pointer, the screen and the
// typed commands that take the place of the mouse.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>
        /// Game time that one frame takes.
        /// </summary>
        public const double Step = 0.02;

        /// <summary>
        /// The scene builders, by build index.
        /// </summary>
        public static readonly List<Action> Scenes = new List<Action>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool rightClick;
        internal static int? sceneToLoad;
        internal static int activeScene;
        static readonly List<(MonoBehaviour target, MethodInfo method, double due)> invokes = new List<(MonoBehaviour, MethodInfo, double)>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static int lastId;
        static double time;

        /// <summary>
        /// No Invoke is pending and every active script has started.
        /// </summary>
        public static bool Settled => invokes.Count == 0 && !objects.Any(o => o.activeInHierarchy && o.components.OfType<MonoBehaviour>().Any(s => !s.started));

        internal static int Register(GameObject gameObject)
        {
            objects.Add(gameObject);
            return ++lastId;
        }

        internal static void Doom(GameObject gameObject)
        {
            doomed.Add(gameObject);
        }

        internal static void Schedule(MonoBehaviour target, string methodName, float delay)
        {
            invokes.Add((target, Find(target.GetType(), methodName), time + delay));
        }

        /// <summary>
        /// Awake, once, on every component of the object and its children that is active in the
        /// hierarchy.
        /// </summary>
        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (var script in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!script.awoken)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
            }
            foreach (var child in gameObject.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// One frame: due Invokes, pending Starts, Updates, the fixed step, then the destroys and
        /// the scene load of the frame; the right click lasts this one frame.
        /// </summary>
        public static void Frame()
        {
            time += Step;
            foreach (var call in invokes.Where(i => i.due <= time + Step / 2).ToList())
            {
                invokes.Remove(call);
                if (!call.target.gameObject.destroyed)
                {
                    call.method.Invoke(call.target, null);
                }
            }
            var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            // Update runs before FixedUpdate here, each once per frame; in Unity the fixed step
            // comes before Update and may run zero or several times in a frame.
            foreach (var name in new[] { "Update", "FixedUpdate" })
            {
                foreach (var script in scripts.Where(s => s.started && s.gameObject.activeInHierarchy && !s.gameObject.destroyed))
                {
                    Call(script, name);
                }
            }
            // Objects leave here without any OnDestroy call, unlike Unity, which calls OnDestroy
            // on their scripts.
            foreach (var gameObject in doomed)
            {
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                Forget(gameObject);
            }
            doomed.Clear();
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                // The load drops every object, again with no OnDestroy; in Unity, objects passed
                // to DontDestroyOnLoad survive a scene load.
                objects.ForEach(o => o.destroyed = true);
                objects.Clear();
                invokes.Clear();
                activeScene = index;
                Scenes[index]();
            }
            rightClick = false;
        }

        static void Forget(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (var child in gameObject.transform.children)
            {
                Forget(child.gameObject);
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(type, name)] = method;
            }
            return method;
        }

        static void Call(MonoBehaviour script, string name)
        {
            Find(script.GetType(), name)?.Invoke(script, null);
        }

        /// <summary>
        /// Pointer down on the object's handlers, then its button when interactable; nothing when
        /// the object is not active.
        /// </summary>
        public static void Click(GameObject target)
        {
            if (!target.activeInHierarchy)
            {
                return;
            }
            foreach (var handler in target.components.OfType<IPointerDownHandler>().ToList())
            {
                handler.OnPointerDown(new PointerEventData());
            }
            var button = target.GetComponent<Button>();
            if (button != null && button.interactable)
            {
                button.onClick.Invoke();
            }
        }

        public static void RightClick()
        {
            rightClick = true;
        }

        public static void Hover(GameObject target)
        {
            foreach (var handler in target.components.OfType<IPointerEnterHandler>().ToList())
            {
                handler.OnPointerEnter(new PointerEventData());
            }
        }

        public static void Leave(GameObject target)
        {
            foreach (var handler in target.components.OfType<IPointerExitHandler>().ToList())
            {
                handler.OnPointerExit(new PointerEventData());
            }
        }

        /// <summary>
        /// The active objects in screen order: roots in creation order, each followed by its
        /// children.
        /// </summary>
        public static IEnumerable<(GameObject gameObject, int depth)> OnScreen()
        {
            return objects.Where(o => o.transform.parent == null).SelectMany(o => OnScreen(o, 0));
        }

        static IEnumerable<(GameObject, int)> OnScreen(GameObject gameObject, int depth)
        {
            if (!gameObject.activeSelf)
            {
                return Enumerable.Empty<(GameObject, int)>();
            }
            return new[] { (gameObject, depth) }.Concat(gameObject.transform.children.SelectMany(c => OnScreen(c.gameObject, depth + 1)));
        }

        /// <summary>
        /// "#N" or the first active object of that name, in screen order.
        /// </summary>
        public static GameObject Target(string target)
        {
            return OnScreen().Select(s => s.gameObject).FirstOrDefault(o => target == "#" + o.id || target == o.name);
        }

        public static void Show(TextWriter output)
        {
            foreach (var (gameObject, depth) in OnScreen())
            {
                var line = new StringBuilder().Append(' ', depth * 2).Append('#').Append(gameObject.id).Append(' ').Append(gameObject.name);
                foreach (var component in gameObject.components)
                {
                    switch (component)
                    {
                        case Text text:
                            line.Append(" \"").Append(text.text).Append('"');
                            break;
                        case Button button:
                            line.Append(button.interactable ? " [button]" : " [button off]");
                            break;
                        case Slider slider:
                            line.Append(' ').Append(slider.value).Append('/').Append(slider.maxValue);
                            break;
                        case Image image:
                            line.Append(image.sprite == null ? "" : " <" + image.sprite.name + ">").Append(image.color == Color.white ? "" : " tinted");
                            break;
                        case Dropdown dropdown:
                            line.Append(" {").Append(dropdown.options[dropdown.value].text).Append('}');
                            break;
                    }
                }
                if (gameObject.components.Any(c => c is IPointerDownHandler || c is IPointerEnterHandler || c is IPointerExitHandler))
                {
                    line.Append(" [click]");
                }
                output.WriteLine(line);
            }
        }

        /// <summary>
        /// At least one frame, then frames until it is settled, and one more, so that every script
        /// has seen what the last one changed.
        /// </summary>
        public static void Play()
        {
            do
            {
                Frame();
            }
            while (!Settled);
            Frame();
        }

        /// <summary>
        /// The host: shows the screen, then takes one command a line (click T, right, select T N,
        /// hover T, leave T, quit), plays and shows the screen again.
        /// </summary>
        public static void Run(TextReader input, TextWriter output)
        {
            Play();
            Show(output);
            for (string line = input.ReadLine(); line != null && line.Trim() != "quit"; line = input.ReadLine())
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                string error = Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                if (error != null)
                {
                    output.WriteLine(error);
                    continue;
                }
                Play();
                Show(output);
            }
        }

        static string Command(string[] words)
        {
            if (words.Length == 1 && words[0] == "right")
            {
                RightClick();
                return null;
            }
            if (words[0] == "select" && words.Length > 2 && int.TryParse(words[^1], out int option))
            {
                var dropdown = Target(string.Join(' ', words[1..^1]))?.GetComponent<Dropdown>();
                if (dropdown == null || option < 0 || option >= dropdown.options.Count)
                {
                    return "no such dropdown option on screen: " + string.Join(' ', words[1..]);
                }
                dropdown.value = option;
                return null;
            }
            Action<GameObject> act = words[0] switch { "click" => Click, "hover" => Hover, "leave" => Leave, _ => null };
            if (act == null || words.Length < 2)
            {
                return "unknown command: " + string.Join(' ', words);
            }
            var target = Target(string.Join(' ', words[1..]));
            if (target == null)
            {
                return "not on screen: " + string.Join(' ', words[1..]);
            }
            act(target);
            return null;
        }
    }
}
