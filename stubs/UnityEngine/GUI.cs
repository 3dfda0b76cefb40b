// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. Plain: nothing is drawn; each control is recorded with its screen rectangle (Host.Drawn) and buttons answer the host's taps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        // Groups and scroll views: where content (0,0) lands, in GUI space, and the clip on screen.
        private struct Area
        {
            internal Vector2 offset;
            internal Rect clip;
        }

        private static readonly Stack<Area> areas = new Stack<Area>();
        private static GUISkin skinField, defaultSkin;
        private static List<Host.GUIItem> items = new List<Host.GUIItem>();
        private static Vector2? click;
        private static Vector2 press;

        public static GUISkin skin
        {
            get { return skinField ?? (defaultSkin ??= new GUISkin { name = "Default" }); }
            set { skinField = value; }
        }

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;

        public static void Box(Rect position, string text, GUIStyle style) => Record("Box", position, text, style?.name);
        public static void Label(Rect position, string text) => Label(position, text, skin.label);
        public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text, style?.name);
        public static void DrawTexture(Rect position, Texture image) => Record("Texture", position, image?.name, "");

        // True once: for the first button drawn under the point where this frame's tap ends (and began).
        public static bool Button(Rect position, string text, GUIStyle style) => Clicked(Record("Button", position, text, style?.name));

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            return Clicked(Record("Toggle", position, text, style?.name)) ? !value : value;
        }

        public static void BeginGroup(Rect position) => Push(position, new Vector2(position.x, position.y));

        public static void EndGroup() => Pop();

        // Content point p lands at position.xy + p - viewRect.xy - scrollPosition, clipped to position.
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Push(position, new Vector2(position.x - viewRect.x - scrollPosition.x, position.y - viewRect.y - scrollPosition.y));
            return scrollPosition;
        }

        public static void EndScrollView() => Pop();

        private static Area Top => areas.Count > 0 ? areas.Peek() : new Area { clip = new Rect(0, 0, Screen.width, Screen.height) };

        private static Rect ToScreen(Rect r)
        {
            Vector2 o = Top.offset;
            return matrix.MapRect(new Rect(r.x + o.x, r.y + o.y, r.width, r.height));
        }

        private static void Push(Rect position, Vector2 shift)
        {
            Area top = Top;
            areas.Push(new Area { offset = top.offset + shift, clip = Intersect(top.clip, ToScreen(position)) });
        }

        private static void Pop()
        {
            if (areas.Count > 0)
            {
                areas.Pop();
            }
        }

        private static Rect Intersect(Rect a, Rect b)
        {
            float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
            return new Rect(x, y, Math.Max(0, Math.Min(a.xMax, b.xMax) - x), Math.Max(0, Math.Min(a.yMax, b.yMax) - y));
        }

        // Returns the screen rectangle, or null when it lies wholly outside its clip (not recorded).
        private static Rect? Record(string kind, Rect position, string text, string style)
        {
            Rect screen = ToScreen(position);
            Rect clip = Top.clip;
            if (clip.width <= 0 || clip.height <= 0 || screen.x >= clip.xMax || screen.xMax <= clip.x || screen.y >= clip.yMax || screen.yMax <= clip.y)
            {
                return null;
            }
            items.Add(new Host.GUIItem(kind, text ?? "", style ?? "", screen));
            return screen;
        }

        private static bool Clicked(Rect? screen)
        {
            if (click.HasValue && screen.HasValue && screen.Value.Contains(click.Value) && screen.Value.Contains(press) && Top.clip.Contains(click.Value))
            {
                click = null;
                return true;
            }
            return false;
        }

        // Before each script's OnGUI.
        internal static void ResetState()
        {
            skinField = null;
            matrix = Matrix4x4.identity;
            color = backgroundColor = Color.white;
            areas.Clear();
        }

        // Points in screen pixels from the top left.
        internal static void BeginFrame(Vector2? clickPoint, Vector2 pressPoint)
        {
            items = new List<Host.GUIItem>();
            click = clickPoint;
            press = pressPoint;
        }

        internal static List<Host.GUIItem> EndFrame()
        {
            click = null;
            return items;
        }

        internal static void Reset()
        {
            ResetState();
            defaultSkin = null;
            items = new List<Host.GUIItem>();
            click = null;
        }
    }
}
