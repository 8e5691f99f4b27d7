// Stand-in for the Unity engine, not the engine: objects, components and the copy that Instantiate makes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies the whole hierarchy; every reference to an object inside it, and every button
        /// listener bound to a component inside it, points at the copy. The copy is a root and
        /// wakes at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(original, null, map);
            foreach (var pair in map)
            {
                if (pair.Key is MonoBehaviour)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            Player.Wake(copy);
            return copy;
        }

        /// <summary>
        /// The object and its children leave the scene at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Player.Doom(obj);
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.activeSelf = original.activeSelf;
            copy.transform.position = original.transform.position;
            copy.transform.Attach(parent);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components)
            {
                if (component is MonoBehaviour)
                {
                    map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
                }
            }
            foreach (var child in original.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Object original, Object copy, Dictionary<Object, Object> map)
        {
            for (var type = original.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(original);
                    if (value is Object target && map.TryGetValue(target, out var mapped))
                    {
                        value = mapped;
                    }
                    else if (value is UnityEvent unityEvent)
                    {
                        value = unityEvent.Remapped(map);
                    }
                    field.SetValue(copy, value);
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }
}
