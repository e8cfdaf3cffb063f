// Stand-in for the Unity engine (not the engine itself): GameObject, its components and the
// Awake/OnEnable calls on activation.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            all.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Adds the component; on an active object its Awake runs at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = (T)Attach(new T());
            Activated();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                Activated();
            }
            else
            {
                // Deactivating only marks the components as not live in this stub and sends no
                // OnDisable, unlike Unity, which calls OnDisable on the enabled scripts of the
                // object and its children.
                Deactivated();
                EngineLoop.StopInactiveCoroutines();
            }
        }

        private void Deactivated()
        {
            components.ForEach(component => component.live = false);
            foreach (var child in transform.children)
            {
                child.gameObject.Deactivated();
            }
        }

        /// <summary>Awake (first time) and OnEnable for this object and its children once active.</summary>
        internal void Activated()
        {
            if (!activeInHierarchy)
            {
                return;
            }

            foreach (var component in components.ToArray())
            {
                if (!component.destroyed && !component.awoken)
                {
                    component.awoken = true;
                    component.Send("Awake");
                }

                // OnEnable is sent here without checking a Behaviour's enabled flag, unlike Unity,
                // which skips OnEnable for disabled scripts.
                if (!component.destroyed && !component.live)
                {
                    component.live = true;
                    component.Send("OnEnable");
                }
            }

            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.Activated();
            }
        }

        /// <summary>Calls the named method on every script of this object, as the engine delivers events.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
            {
                component.Send(methodName);
            }
        }
    }
}
