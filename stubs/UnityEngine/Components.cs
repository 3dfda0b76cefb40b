// Stand-in for the Unity engine (UnityEngine): Component, Behaviour, MonoBehaviour and Transform. Plain: positions add up the parent chain; scale and rotation are each object's own.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// These components keep their state on their GameObject: name, tag, transform and the other
    /// shortcuts go through it, and a clone starts with its awake, start and destroyed flags
    /// cleared.
    /// </summary>
    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        internal bool InScene => !destroyed && !gameObject.destroyed && !gameObject.isAsset;

        // Engine components copy their whole state; subclasses deep-copy what they own.
        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awoken = c.started = c.destroyed = false;
            c.AfterClone();
            return c;
        }

        internal virtual void AfterClone()
        {
        }
    }

    public class Behaviour : Component
    {
        private bool enabledField = true;
        internal bool onEnableSent;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                enabledField = value;
                Scene.Settle(this);
            }
        }

        internal override void AfterClone() => onEnableSent = false;

        // Called where OnDisable would be sent (disabled, deactivated or destroyed).
        internal virtual void EngineDisabled()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; } = true;

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine);

        public void StopAllCoroutines() => Coroutines.StopAll(this);

        // A script copy is a new instance; Cloner copies its public fields afterwards.
        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
            c.gameObject = owner;
            c.enabled = enabled;
            c.useGUILayout = useGUILayout;
            return c;
        }
    }

    public sealed class Transform : Component, IEnumerable
    {
        private Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        /// <summary>
        /// This is internal here, so game code cannot read or set it, while Unity's localPosition
        /// is public.
        /// </summary>
        internal Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; }

        // World position: the parent's position plus the local offset.
        public Vector3 position
        {
            get { return parentField == null ? localPosition : parentField.position + localPosition; }
            set { localPosition = parentField == null ? value : value - parentField.position; }
        }

        // Setting keeps the world position.
        public Transform parent
        {
            get { return parentField; }
            set
            {
                for (Transform p = value; p != null; p = p.parentField)
                {
                    if (p == this)
                    {
                        throw new InvalidOperationException("A transform cannot be parented under itself or its children.");
                    }
                }
                Vector3 world = position;
                if (value != null && value.gameObject.isAsset && !gameObject.isAsset)
                {
                    Scene.MakeAsset(gameObject);
                }
                Scene.ChangeHierarchy(gameObject, () =>
                {
                    Detach();
                    if (value != null)
                    {
                        AttachTo(value);
                    }
                    position = world;
                });
            }
        }

        /// <summary>
        /// Matches a direct child's exact name only, whereas Unity's Find also takes a path such as
        /// "a/b" through nested children.
        /// </summary>
        public Transform Find(string name)
        {
            foreach (Transform child in children)
            {
                if (child.gameObject.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        internal void AttachTo(Transform p)
        {
            parentField = p;
            p.children.Add(this);
        }

        internal void Detach()
        {
            parentField?.children.Remove(this);
            parentField = null;
        }

        internal override Component CloneFor(GameObject owner) => throw new InvalidOperationException();
    }
}
