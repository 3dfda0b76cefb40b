// Stand-in for the Unity engine (UnityEngine): the host's side — the scene's assets, the frame loop, queued input and what the GUI drew. Not part of the engine's API.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Host
    {
        internal const float FrameTime = 1f / 60f;
        internal const float FixedStep = 0.02f;
        private const double FrameSeconds = 1.0 / 60.0, FixedSeconds = 0.02;
        private static double fixedAccumulator;
        private static List<GUIItem> drawn = new List<GUIItem>();

        // One control drawn by OnGUI: Kind is "Box", "Label", "Button", "Toggle" or "Texture"; Text
        // the texture's name for a texture; Style the style's name ("" for a texture); Rect the
        // screen rectangle in pixels from the top left.
        public sealed record GUIItem(string Kind, string Text, string Style, Rect Rect);

        // Backs Application.persistentDataPath; kept across Reset.
        public static string PersistentDataPath { get; set; } = Directory.GetCurrentDirectory();
        public static bool QuitRequested { get; internal set; }
        public static List<Exception> Exceptions { get; } = new List<Exception>();
        public static IReadOnlyList<GUIItem> Drawn => drawn;
        public static bool InputPending => Input.Pending;

        public static void Reset()
        {
            Scene.Reset();
            Coroutines.Reset();
            Resources.Reset();
            Input.Reset();
            GUI.Reset();
            Time.Reset();
            Random.Reseed();
            Application.logCallback = null;
            Exceptions.Clear();
            drawn = new List<GUIItem>();
            fixedAccumulator = 0;
            QuitRequested = false;
            SetScreen(480, 800);
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        // A template named after the last segment of path, for Resources.Load and Instantiate. It and
        // what is parented under it get no messages.
        public static GameObject Prefab(string path)
        {
            var prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
            Resources.prefabs[path] = prefab;
            return prefab;
        }

        // Resources.LoadAll<Sprite>(path) gives count blank sprites.
        public static void RegisterSheet(string path, int count)
        {
            Resources.sheets[path] = count;
            Resources.ForgetSheet(path);
        }

        // One frame of 1/60 s: input, Start, FixedUpdate and physics every 0.02 s of scaled time,
        // Start, Update, coroutines, OnGUI, audio and animators, due destroys, then the clocks.
        public static void Frame()
        {
            Time.frameIndex++;
            double dt = FrameSeconds * Time.timeScale;
            Time.deltaTime = (float)dt;
            Input.Advance();
            Scene.RunStarts();
            fixedAccumulator += dt;
            while (fixedAccumulator >= FixedSeconds - 1e-9)
            {
                Scene.Broadcast("FixedUpdate");
                PhysicsStep();
                fixedAccumulator -= FixedSeconds;
            }
            Scene.RunStarts();
            Scene.Broadcast("Update");
            Coroutines.Resume();
            Vector2? click = Input.ClickPoint;
            Vector2 press = Input.PressPoint;
            GUI.BeginFrame(click.HasValue ? new Vector2(click.Value.x, Screen.height - click.Value.y) : (Vector2?)null, new Vector2(press.x, Screen.height - press.y));
            Scene.Broadcast("OnGUI", GUI.ResetState);
            drawn = GUI.EndFrame();
            foreach (Component c in Scene.live.ToArray())
            {
                if (c is AudioSource source && Scene.IsRunning(source))
                {
                    source.Advance(FrameSeconds);
                }
                else if (c is Animator animator && Scene.IsRunning(animator))
                {
                    animator.Advance(dt);
                }
            }
            Scene.RunDueDestroys(Time.scaledTime + dt);
            Time.scaledTime += dt;
            Time.framesDone++;
        }

        // Frames for that much unscaled time (rounded to whole frames); stops early once quit is asked.
        public static void Run(float seconds)
        {
            long frames = (long)Math.Round(seconds / FrameSeconds);
            for (long i = 0; i < frames && !QuitRequested; i++)
            {
                Frame();
            }
        }

        // Points are in engine coordinates: pixels from the bottom left, y up.
        public static void Tap(Vector2 point) => Swipe(point, point, 0);

        // Began at from, moveFrames frames of Moved evenly to to, Ended at to (the GUI click), then a
        // frame without touch.
        public static void Swipe(Vector2 from, Vector2 to, int moveFrames = 4)
        {
            Input.Enqueue(new Input.State { touch = new Touch(from, TouchPhase.Began), mouse = from, mouseDown = true });
            for (int i = 1; i <= moveFrames; i++)
            {
                Vector2 p = from + (to - from) * ((float)i / moveFrames);
                Input.Enqueue(new Input.State { touch = new Touch(p, TouchPhase.Moved), mouse = p });
            }
            Input.Enqueue(new Input.State { touch = new Touch(to, TouchPhase.Ended), mouse = to, click = true });
            Input.Enqueue(new Input.State());
        }

        // Down (and held) for one frame, up the next.
        public static void Key(KeyCode key)
        {
            var down = new Input.State();
            down.down.Add(key);
            down.held.Add(key);
            var up = new Input.State();
            up.up.Add(key);
            Input.Enqueue(down);
            Input.Enqueue(up);
        }

        // As the physics engine would on contact: OnTriggerEnter2D(other's Collider2D) to the
        // receiver's scripts (disabled ones too, as the engine does).
        public static void Trigger2D(GameObject receiver, GameObject other)
        {
            Collider2D collider = other.GetComponent<Collider2D>();
            if (collider == null)
            {
                throw new ArgumentException(other.name + " has no Collider2D", nameof(other));
            }
            Deliver(receiver, "OnTriggerEnter2D", collider);
        }

        public static void Trigger(GameObject receiver, GameObject other)
        {
            Collider collider = other.GetComponent<Collider>();
            if (collider == null)
            {
                throw new ArgumentException(other.name + " has no Collider", nameof(other));
            }
            Deliver(receiver, "OnTriggerEnter", collider);
        }

        // Components of type T on objects in the scene, active or not, in creation order.
        public static T[] All<T>() where T : Component
        {
            var found = new List<T>();
            foreach (Component c in Scene.live)
            {
                if (c is T typed && c.InScene)
                {
                    found.Add(typed);
                }
            }
            return found.ToArray();
        }

        private static void Deliver(GameObject receiver, string message, Object arg)
        {
            foreach (Component c in receiver.components.ToArray())
            {
                if (c is MonoBehaviour && c.InScene && receiver.activeInHierarchy)
                {
                    Scene.Send(c, message, arg);
                }
            }
        }

        private static void PhysicsStep()
        {
            foreach (Component c in Scene.live.ToArray())
            {
                if (c.InScene && c.gameObject.activeInHierarchy)
                {
                    (c as Rigidbody2D)?.Step();
                    (c as Rigidbody)?.Step();
                }
            }
        }
    }
}
