// Stand-in for the Unity engine (UnityEngine): the base Object, Instantiate (cloning a hierarchy) and Destroy. Plain: no serialisation, public fields are copied by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        /// <summary>
        /// A destroyed object's name can still be read or set here; Unity throws a
        /// MissingReferenceException on that access.
        /// </summary>
        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            return Cloner.Clone(source, original);
        }

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        // Takes effect at the end of the frame in which the delay (scaled time) falls due.
        public static void Destroy(Object obj, float t) => Scene.ScheduleDestroy(obj, t);

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    // Copies a GameObject hierarchy as the engine's Instantiate does.
    internal static class Cloner
    {
        internal static Object Clone(GameObject sourceRoot, Object original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(sourceRoot, null, map);
            root.name = sourceRoot.name + "(Clone)";
            root.transform.localPosition = sourceRoot.transform.position;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is MonoBehaviour)
                {
                    CopyPublicFields(pair.Key, pair.Value, map);
                }
            }
            Scene.BringToLife(root);
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, true);
            copy.tag = source.tag;
            copy.activeSelfField = source.activeSelf;
            Transform from = source.transform, to = copy.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.rotation = from.rotation;
            if (parent != null)
            {
                to.AttachTo(parent);
            }
            map[source] = copy;
            map[from] = to;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component cc = c.CloneFor(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in from.children)
            {
                CloneTree(child.gameObject, to, map);
            }
            return copy;
        }

        // Public instance fields of the script: value types, strings, engine objects (remapped into
        // the copy), and arrays or lists of those. Private and non-serialisable fields are left as
        // the new instance's initialisers made them.
        private static void CopyPublicFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Unity's Instantiate also copies private fields marked SerializeField and the
            // contents of serializable class values; this walk reads only public fields, and a
            // field holding some other class instance makes TryCopy return false, so that field is
            // left alone.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    if (TryCopy(f.GetValue(from), f.FieldType, map, out object value))
                    {
                        f.SetValue(to, value);
                    }
                }
            }
        }

        private static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            // A null string, array or list field is copied as null here; Unity's serialiser would
            // give the copy an empty string, array or list instead.
            if (value == null)
            {
                return !type.IsValueType && IsCopyable(type);
            }
            if (value is Object o)
            {
                copy = map.TryGetValue(o, out Object mapped) ? mapped : o;
                return true;
            }
            if (value is string || value.GetType().IsValueType)
            {
                return true;
            }
            if (value is Array array && array.Rank == 1 && IsElementCopyable(type.GetElementType()))
            {
                Array a = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    TryCopy(array.GetValue(i), type.GetElementType(), map, out object item);
                    a.SetValue(item, i);
                }
                copy = a;
                return true;
            }
            if (value is IList list && IsList(type) && IsElementCopyable(type.GetGenericArguments()[0]))
            {
                var l = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                {
                    TryCopy(item, type.GetGenericArguments()[0], map, out object itemCopy);
                    l.Add(itemCopy);
                }
                copy = l;
                return true;
            }
            return false;
        }

        private static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        private static bool IsElementCopyable(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);

        private static bool IsCopyable(Type t) => IsElementCopyable(t) || (t.IsArray && t.GetArrayRank() == 1 && IsElementCopyable(t.GetElementType())) || (IsList(t) && IsElementCopyable(t.GetGenericArguments()[0]));
    }
}
