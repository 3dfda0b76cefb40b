// Stand-in for the Unity engine (UnityEngine): coroutines and what they wait on (null, WaitForSeconds, a nested Coroutine, WWW). Plain: WWW is done at once with a blank texture.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal object waitingOn;
        internal long steppedIn;
        internal double resumeAt;
    }

    // No network: the download is done before it is awaited, and its texture is a blank one.
    public sealed class WWW
    {
        public WWW(string url)
        {
            texture = new Texture2D { name = url };
        }

        public Texture2D texture { get; }
    }

    internal static class Coroutines
    {
        private const double Epsilon = 1e-6;
        private static readonly List<Coroutine> running = new List<Coroutine>();

        internal static void Reset() => running.Clear();

        // Runs the routine at once up to its first yield.
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (!owner.InScene || !owner.gameObject.activeInHierarchy)
            {
                Debug.Emit("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!", "", LogType.Error);
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            running.Add(c);
            Step(c);
            return c;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in running)
            {
                if (c.owner == (object)owner)
                {
                    c.done = true;
                }
            }
        }

        // The frame's pass: resumes every coroutine whose wait is over.
        internal static void Resume()
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (!c.done && Ready(c))
                {
                    Step(c);
                }
            }
            running.RemoveAll(c => c.done);
        }

        // Never twice in a frame; then null, WWW and anything unknown wait one frame.
        private static bool Ready(Coroutine c)
        {
            if (c.steppedIn >= Time.frameIndex)
            {
                return false;
            }
            if (c.waitingOn is WaitForSeconds)
            {
                return Time.scaledTime >= c.resumeAt - Epsilon;
            }
            if (c.waitingOn is Coroutine nested)
            {
                return nested.done;
            }
            return true;
        }

        private static void Step(Coroutine c)
        {
            c.steppedIn = Time.frameIndex;
            try
            {
                if (c.routine.MoveNext())
                {
                    c.waitingOn = c.routine.Current;
                    if (c.waitingOn is WaitForSeconds w)
                    {
                        c.resumeAt = Time.scaledTime + w.seconds;
                    }
                    return;
                }
            }
            catch (Exception e)
            {
                Scene.LogException(e);
            }
            Finish(c);
        }

        // A coroutine waiting on one that just ended goes on in the same pass.
        private static void Finish(Coroutine c)
        {
            c.done = true;
            foreach (Coroutine waiter in running.ToArray())
            {
                if (!waiter.done && waiter.waitingOn == (object)c && Ready(waiter))
                {
                    Step(waiter);
                }
            }
        }
    }
}
