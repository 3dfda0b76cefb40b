// Stand-in for the Unity engine (UnityEngine): the scene's live components, the life-cycle messages (found by name) and the destroy queue. Plain: one list in creation order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        private const double Epsilon = 1e-6;
        internal static readonly List<Component> live = new List<Component>();
        private static readonly List<(Object obj, double due)> pendingDestroys = new List<(Object, double)>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // Stale references read as null after a reset.
        internal static void Reset()
        {
            foreach (Component c in live)
            {
                c.destroyed = true;
                c.gameObject.destroyed = true;
            }
            live.Clear();
            pendingDestroys.Clear();
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.gameObject.isAsset)
            {
                return;
            }
            live.Add(c);
            Wake(c);
        }

        // Awake once, then OnEnable, for a component of an active object in the scene.
        private static void Wake(Component c)
        {
            if (!c.InScene || !c.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            Settle(c);
        }

        // Sends OnEnable or OnDisable when the component's state has changed; an object that left
        // the scene or went inactive loses its coroutines.
        internal static void Settle(Component c, bool dying = false)
        {
            if (c.gameObject == null)
            {
                return;
            }
            bool running = !dying && c.InScene && c.gameObject.activeInHierarchy;
            if (c is Behaviour b)
            {
                bool on = running && c.awoken && b.enabled;
                if (on && !b.onEnableSent)
                {
                    b.onEnableSent = true;
                    Send(b, "OnEnable");
                }
                else if (!on && b.onEnableSent)
                {
                    b.onEnableSent = false;
                    Send(b, "OnDisable");
                    b.EngineDisabled();
                }
            }
            if (!running && c is MonoBehaviour m)
            {
                Coroutines.StopAll(m);
            }
        }

        // Runs a change of parent or active flag, then the messages of every object whose
        // activeInHierarchy changed, parents first.
        internal static void ChangeHierarchy(GameObject root, Action change)
        {
            List<GameObject> subtree = root.Subtree();
            var before = new bool[subtree.Count];
            for (int i = 0; i < subtree.Count; i++)
            {
                before[i] = subtree[i].activeInHierarchy;
            }
            change();
            if (root.isAsset)
            {
                return;
            }
            for (int i = 0; i < subtree.Count; i++)
            {
                bool now = subtree[i].activeInHierarchy;
                if (now != before[i])
                {
                    foreach (Component c in subtree[i].components.ToArray())
                    {
                        if (now)
                        {
                            Wake(c);
                        }
                        else
                        {
                            Settle(c);
                        }
                    }
                }
            }
        }

        internal static void MakeAsset(GameObject root)
        {
            foreach (GameObject g in root.Subtree())
            {
                g.isAsset = true;
                foreach (Component c in g.components)
                {
                    live.Remove(c);
                    Settle(c);
                }
            }
        }

        internal static void BringToLife(GameObject root)
        {
            List<GameObject> subtree = root.Subtree();
            foreach (GameObject g in subtree)
            {
                g.isAsset = false;
                live.AddRange(g.components);
            }
            foreach (GameObject g in subtree)
            {
                foreach (Component c in g.components.ToArray())
                {
                    Wake(c);
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj != null)
            {
                pendingDestroys.Add((obj, Time.scaledTime + Math.Max(0f, delay)));
            }
        }

        // Destroys what falls due up to the end of this frame (frameEnd, scaled time).
        internal static void RunDueDestroys(double frameEnd)
        {
            for (int i = 0; i < pendingDestroys.Count;)
            {
                if (pendingDestroys[i].due <= frameEnd + Epsilon)
                {
                    Object obj = pendingDestroys[i].obj;
                    pendingDestroys.RemoveAt(i);
                    DestroyNow(obj);
                    i = 0;
                }
                else
                {
                    i++;
                }
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject g)
            {
                List<GameObject> subtree = g.Subtree();
                foreach (GameObject go in subtree)
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        // Only OnDisable is sent to the dying scripts here; Unity also calls
                        // OnDestroy on each destroyed script that had awoken.
                        Settle(c, true);
                    }
                }
                foreach (GameObject go in subtree)
                {
                    go.destroyed = true;
                    foreach (Component c in go.components)
                    {
                        c.destroyed = true;
                        live.Remove(c);
                    }
                }
                g.transform.Detach();
            }
            else if (obj is Transform)
            {
                Debug.Emit("Destroying the transform component is not permitted.", "", LogType.Error);
            }
            else if (obj is Component c)
            {
                // As with a whole object, only OnDisable is sent here; Unity would also call
                // OnDestroy on this script if it had awoken.
                Settle(c, true);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                live.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        internal static bool IsRunning(Behaviour b) => b.InScene && b.enabled && b.gameObject.activeInHierarchy;

        // Start once for each enabled script that is awake and has not started.
        internal static void RunStarts()
        {
            foreach (Component c in live.ToArray())
            {
                if (c is MonoBehaviour b && !b.started && b.awoken && IsRunning(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
        }

        // Sends a message to every started, running script that has it; before runs ahead of each.
        internal static void Broadcast(string message, Action before = null)
        {
            // Scripts get the message in creation order here; Unity fixes no order between scripts
            // unless an execution order is set.
            foreach (Component c in live.ToArray())
            {
                if (c is MonoBehaviour b && b.started && IsRunning(b) && Find(b.GetType(), message, 0) != null)
                {
                    before?.Invoke();
                    Send(b, message);
                }
            }
        }

        // Calls a script method by name (any visibility, declared on the script's classes); an
        // exception is logged and kept in Host.Exceptions.
        internal static object Send(Component c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour))
            {
                return null;
            }
            MethodInfo m = Find(c.GetType(), message, args.Length) ?? (args.Length > 0 ? Find(c.GetType(), message, 0) : null);
            if (m == null)
            {
                return null;
            }
            try
            {
                return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
            }
            catch (Exception e)
            {
                LogException(e);
                return null;
            }
        }

        private static MethodInfo Find(Type type, string name, int argCount)
        {
            if (methods.TryGetValue((type, name, argCount), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[(type, name, argCount)] = found;
            return found;
        }

        internal static void LogException(Exception e)
        {
            Host.Exceptions.Add(e);
            Debug.Emit(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);
        }
    }
}
