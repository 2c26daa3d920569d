// Stand-in for Unity's GameObject: components, activity, tags and the hierarchy through its Transform.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool destroyed;
        private bool active = true;
        private readonly Transform _transform;

        /// <summary>
        /// Any string is taken here; Unity throws when given an undefined tag.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            _transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(_transform);
            Engine.Register(this);
            foreach (Type t in types)
            {
                if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
            }
        }

        public Transform transform { get { return _transform; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Turning off sends nothing here; Unity calls OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.ComponentAdded(c);
            return c;
        }

        private void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        /// <summary>First component that is, derives from or implements T.</summary>
        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T) return (T)(object)c;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components)
            {
                if (c is T) found.Add((T)(object)c);
            }
            for (int i = 0; i < _transform.childCount; i++)
            {
                _transform.GetChild(i).gameObject.Collect(found, includeInactive);
            }
        }

        /// <summary>
        /// An undefined tag gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.Objects)
            {
                if (go.tag == tag && go.activeInHierarchy) return go;
            }
            return null;
        }
    }
}
