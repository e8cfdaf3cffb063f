// Stand-in for the Unity engine (not the engine itself): Object, Component, Behaviour and
// MonoBehaviour with the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>False when the object is null or destroyed, as in the engine.</summary>
        public static implicit operator bool(Object o)
        {
            return o is not null && !o.destroyed;
        }

        /// <summary>
        /// Clones the GameObject with its components and children; public fields are copied, and
        /// references into the cloned hierarchy point at the clone's parts.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(source, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }

            clone.name = source.name + "(Clone)";
            clone.Activated();
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name) { active = source.active };
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (var component in source.components)
            {
                if (!(component is Transform))
                {
                    map[component] = clone.Attach((Component)Activator.CreateInstance(component.GetType(), true));
                }
            }

            foreach (var child in source.transform.children)
            {
                CloneTree(child.gameObject, map).transform.SetParentLocal(clone.transform);
            }

            return clone;
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Only public instance fields are copied here, including those of types Unity would
            // not serialize; Unity also copies private fields marked SerializeField and each
            // Behaviour's enabled state, which is a property here and stays true.
            foreach (var field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var value = field.GetValue(from);
                Object part;
                if (value is Object reference && map.TryGetValue(reference, out part))
                {
                    value = part;
                }

                field.SetValue(to, value);
            }
        }

        /// <summary>
        /// Destruction happens at once here (removal from the owner's components, stopping
        /// coroutines, OnDestroy); Unity's Destroy waits until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var gameObject = obj as GameObject;
            if (gameObject == null)
            {
                var component = (Component)obj;
                component.gameObject.components.Remove(component);
                component.Destroyed();
                return;
            }

            foreach (var child in gameObject.transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }

            gameObject.destroyed = true;
            gameObject.transform.SetParentLocal(null);
            GameObject.all.Remove(gameObject);
            foreach (var component in gameObject.components.ToArray())
            {
                component.Destroyed();
            }
        }

        /// <summary>There are no scenes here, so nothing is unloaded.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal bool awoken;
        internal bool started;
        internal bool live;

        internal void Destroyed()
        {
            destroyed = true;
            EngineLoop.StopCoroutines(this);
            Send("OnDestroy");
        }

        /// <summary>The named method with no parameters, declared here or in a base class.</summary>
        internal MethodInfo Find(string method)
        {
            for (var type = GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info != null)
                {
                    return info;
                }
            }

            return null;
        }

        internal void Send(string method)
        {
            var info = Find(method);
            if (info != null)
            {
                info.Invoke(this, null);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            EngineLoop.Start(this, routine);
        }

        /// <summary>Starts the coroutine method of that name, private ones of base classes too.</summary>
        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Find(methodName).Invoke(this, null));
        }
    }
}
