// Stand-in for the Unity engine (UnityEngine): GameObject, its components, tag and active flag. Plain: no layers, no scene search.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        // Not in the scene: a prefab template (Host.Prefab, or parented under one) or a copy being built.
        internal bool isAsset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Scene.ComponentAdded(transform);
        }

        /// <summary>
        /// Any string is accepted as a tag here, and CompareTag only compares strings; Unity throws
        /// when a tag is set that is not defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

        public void SetActive(bool value)
        {
            if (value != activeSelfField)
            {
                Scene.ChangeHierarchy(this, () => activeSelfField = value);
            }
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        // Self and active descendants.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        private static void Collect<T>(Transform t, List<T> found) where T : Component
        {
            foreach (Component c in t.gameObject.components)
            {
                if (c is T typed)
                {
                    found.Add(typed);
                }
            }
            foreach (Transform child in t.children)
            {
                if (child.gameObject.activeSelf)
                {
                    Collect(child, found);
                }
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            if (type == typeof(Transform))
            {
                return transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Scene.ComponentAdded(c);
            return c;
        }

        // This object and its descendants, parents first.
        internal List<GameObject> Subtree()
        {
            var list = new List<GameObject>();
            AddSubtree(list);
            return list;
        }

        private void AddSubtree(List<GameObject> list)
        {
            list.Add(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.AddSubtree(list);
            }
        }
    }
}
