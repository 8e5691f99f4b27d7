// Stand-in for the Unity engine, not the engine: game objects, components, transforms and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly int id;
        internal bool destroyed;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            id = Player.Register(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Components that become active in the hierarchy wake before this returns.
        /// </summary>
        public void SetActive(bool value)
        {
            // Only Awake runs on activation in this stub; Unity also calls OnEnable on scripts
            // that become active and OnDisable on those that go inactive.
            activeSelf = value;
            Player.Wake(this);
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>
        /// Strings, arrays and lists that the serializer would fill start empty, not null.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            for (var type = typeof(T); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField));
                    if (!serialized || field.GetValue(component) != null)
                    {
                        continue;
                    }
                    if (field.FieldType == typeof(string))
                    {
                        field.SetValue(component, "");
                    }
                    else if (field.FieldType.IsArray)
                    {
                        field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
                    }
                    else if (typeof(IList).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(component, Activator.CreateInstance(field.FieldType));
                    }
                }
            }
            Player.Wake(this);
            return component;
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Active objects only, in creation order.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws for a
            // tag missing from its tag list.
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Transform parent { get; private set; }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// The object's activeInHierarchy follows the new parent.
        /// </summary>
        public void SetParent(Transform parent)
        {
            Attach(parent);
            Player.Wake(gameObject);
        }

        internal void Attach(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Writes to standard error, the log.
        /// </summary>
        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }

        /// <summary>
        /// Runs the method after that much game time, unless its object is gone by then.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Player.Schedule(this, methodName, time);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
    }

    public readonly record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }
}
