// Stand-in for the Unity engine (UnityEngine): textures, sprites, GUI skins and styles, and Resources. Plain: art nobody registered is a blank placeholder named after its path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Art without pixels: Resources hands out cached placeholders for any path, and styles and
    /// sprites carry empty textures named after them.
    /// </summary>
    public class Texture : Object
    {
        internal Texture()
        {
        }

        /// <summary>
        /// This is fixed at 64 by 64, where Unity reports the texture's real size.
        /// </summary>
        public int width { get; } = 64;
        public int height { get; } = 64;
    }

    public class Texture2D : Texture
    {
        internal Texture2D()
        {
        }
    }

    public sealed class Sprite : Object
    {
        private Texture2D textureField;

        internal Sprite()
        {
        }

        // A blank texture named after the sprite.
        public Texture2D texture => textureField ??= new Texture2D { name = name };
    }

    public sealed class GUIStyleState
    {
        public Texture2D background { get; set; }
    }

    public sealed class GUIStyle
    {
        public GUIStyle()
        {
        }

        /// <summary>
        /// Copies only the name and the normal and active backgrounds, where Unity's copy takes
        /// every setting of the style.
        /// </summary>
        public GUIStyle(GUIStyle other)
        {
            name = other.name;
            normal = new GUIStyleState { background = other.normal.background };
            active = new GUIStyleState { background = other.active.background };
        }

        public string name { get; set; } = "";
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
    }

    // Any style asked for exists: made on first request, with a blank background named after it.
    public sealed class GUISkin : Object
    {
        private readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

        internal GUISkin()
        {
        }

        public GUIStyle button => GetStyle("button");
        public GUIStyle label => GetStyle("label");
        public GUIStyle box => GetStyle("box");
        public GUIStyle toggle => GetStyle("toggle");

        public GUIStyle GetStyle(string styleName)
        {
            if (!styles.TryGetValue(styleName, out GUIStyle style))
            {
                style = new GUIStyle { name = styleName };
                style.normal.background = new Texture2D { name = styleName };
                styles[styleName] = style;
            }
            return style;
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly Dictionary<string, int> sheets = new Dictionary<string, int>();
        private static readonly Dictionary<string, Sprite[]> sheetSprites = new Dictionary<string, Sprite[]>();
        private static readonly Dictionary<(string, Type), Object> blanks = new Dictionary<(string, Type), Object>();

        // A registered prefab, else a blank texture.
        public static Object Load(string path) => prefabs.TryGetValue(path, out GameObject prefab) ? prefab : Blank(path, typeof(Texture2D));

        // GameObject: the registered prefab or null; art: the same blank asset for the same path and type.
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                return prefabs.TryGetValue(path, out GameObject prefab) ? (T)(Object)prefab : null;
            }
            // Unity returns null for a path with no asset, while here such a path gives a blank
            // instead.
            return (T)Blank(path, typeof(T));
        }

        // Sprites of a sheet registered with Host.RegisterSheet, named "path_i"; else none.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(Sprite) || !sheets.TryGetValue(path, out int count))
            {
                return new T[0];
            }
            if (!sheetSprites.TryGetValue(path, out Sprite[] sprites))
            {
                sprites = new Sprite[count];
                for (int i = 0; i < count; i++)
                {
                    sprites[i] = new Sprite { name = path + "_" + i };
                }
                sheetSprites[path] = sprites;
            }
            return (T[])sprites.Clone();
        }

        internal static void ForgetSheet(string path) => sheetSprites.Remove(path);

        private static Object Blank(string path, Type type)
        {
            if (type == typeof(Texture) || type == typeof(Object))
            {
                type = typeof(Texture2D);
            }
            if (type.IsAbstract || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
            {
                return null;
            }
            if (!blanks.TryGetValue((path, type), out Object asset))
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = path;
                blanks[(path, type)] = asset;
            }
            return asset;
        }

        internal static void Reset()
        {
            prefabs.Clear();
            sheets.Clear();
            sheetSprites.Clear();
            blanks.Clear();
        }
    }
}
