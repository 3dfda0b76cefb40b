// Stand-in for the Unity engine (UnityEngine): vectors, rectangles, colours, rotations, matrices and random numbers. Plain: 2D-minded arithmetic only.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y)
        {
            this.x = x;
            this.y = y;
            z = 0;
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        /// <summary>
        /// Internal in this stub, so game scripts cannot read Vector3.one, which Unity makes
        /// public.
        /// </summary>
        internal static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Rect(Rect source) : this(source.x, source.y, source.width, source.height)
        {
        }

        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }
        /// <summary>
        /// Read-only and internal here; in Unity xMax and yMax are public, and setting one moves
        /// the right or top edge.
        /// </summary>
        internal float xMax => x + width;
        internal float yMax => y + height;

        public bool Contains(Vector2 p) => p.x >= x && p.x < xMax && p.y >= y && p.y < yMax;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "(x:{0:0.##}, y:{1:0.##}, width:{2:0.##}, height:{3:0.##})", x, y, width, height);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Internal here, so only the stub's own code can use it, while Unity's Color.white is
        /// public.
        /// </summary>
        internal static Color white => new Color(1, 1, 1, 1);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    // Plain: holds its Euler angles (degrees, each kept in [0, 360)); nothing is composed.
    public struct Quaternion
    {
        private Vector3 angles;

        public static Quaternion identity => new Quaternion();

        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        private static float Wrap(float degrees)
        {
            float d = degrees % 360f;
            return d < 0 ? d + 360f : d;
        }

        public override string ToString() => "Euler" + angles;
    }

    // Plain: translation and scale only (rotation ignored); GUI maps points through it.
    public struct Matrix4x4
    {
        private Vector3 translation;
        private Vector3 scale;

        public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, Vector3.one);

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            return new Matrix4x4 { translation = pos, scale = s };
        }

        internal Vector2 MapPoint(Vector2 p) => new Vector2(p.x * scale.x + translation.x, p.y * scale.y + translation.y);

        internal Rect MapRect(Rect r)
        {
            Vector2 a = MapPoint(new Vector2(r.x, r.y));
            Vector2 b = MapPoint(new Vector2(r.xMax, r.yMax));
            return new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y));
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            t = t < 0 ? 0 : (t > 1 ? 1 : t);
            return a + (b - a) * t;
        }

        public static float Sqrt(float f) => (float)Math.Sqrt(f);
    }

    // One seeded generator, re-seeded by Host.Reset, so a run is the same every time.
    public static class Random
    {
        internal const int Seed = 12345;
        private static System.Random rng = new System.Random(Seed);

        internal static void Reseed() => rng = new System.Random(Seed);

        // max exclusive; an empty range gives min.
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

        // Both ends included.
        public static float Range(float min, float max) => min + (float)(rng.Next() / (double)(int.MaxValue - 1)) * (max - min);
    }
}
