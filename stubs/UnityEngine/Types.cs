// Stand-in for the Unity engine: value types, assets and static services, with only the members
// that src/ calls.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y) : this(x, y, 0f) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    // Holds a turn about z: z = sin(angle / 2), w = cos(angle / 2); all zero means no turn.
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }
        /// <summary>
        /// Multiplication adds the z turns and ignores x and y, unlike Unity's full quaternion
        /// product.
        /// </summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) { return FromAngle(a.Angle() + b.Angle()); }
        public static Quaternion Inverse(Quaternion q) { return FromAngle(-q.Angle()); }

        internal static Quaternion FromAngle(float degrees)
        {
            double half = degrees * Math.PI / 360.0;
            return new Quaternion(0f, 0f, (float)Math.Sin(half), (float)Math.Cos(half));
        }

        internal float Angle()
        {
            if (z == 0f && w == 0f) return 0f;
            return (float)(Math.Atan2(z, w) * 360.0 / Math.PI);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() { return "(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Collision { }

    public static class Random
    {
        static System.Random roll = new System.Random();

        public static void InitState(int seed) { roll = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : roll.Next(min, max); }
        /// <summary>
        /// This range can never return max, while Unity's float Range includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)roll.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public static int Min(int a, int b) { return Math.Min(a, b); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 800 by 600 and can be assigned, unlike Unity, where it is
        /// the window's read-only size.
        /// </summary>
        public static int width = 800;
        public static int height = 600;
    }

    // LoadLevel takes effect at the end of the frame (Engine.Frame).
    public static class Application
    {
        public static string persistentDataPath = ".";
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        /// <summary>
        /// Quit only logs "quit" and the host keeps running, unlike Unity, which closes the player.
        /// </summary>
        public static void Quit() { Engine.Write("quit"); }
    }
}
