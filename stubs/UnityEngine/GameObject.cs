// Stand-in for the Unity engine's UnityEngine.GameObject: a named object holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy { get { return activeSelf; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) { this.name = name; }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                Engine.Register(b);
                b.Invoke("Awake");
                b.Invoke("OnEnable");
            }
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
    }
}
