// Stand-in for the Unity engine's core types the game's scripts use: maths, time, logging,
// the application, Resources, IMGUI, assets (Sprite, Texture2D, AudioClip) and the plain
// components (audio, camera, animation, renderers).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            Quaternion Axis(float degrees, float ax, float ay, float az)
            {
                double half = degrees * Math.PI / 360.0;
                float s = (float)Math.Sin(half);
                return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
            }
            // Unity applies z, then x, then y.
            return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, z, w); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a); }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction * (1f / direction.magnitude); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    /// <summary>An axis-aligned box, as colliders and renderers report their extent.</summary>
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        /// <summary>Distance along the ray to where it enters the box; false when it misses or starts inside.</summary>
        public bool IntersectRay(Ray ray, out float distance)
        {
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] min = { center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2 };
            float[] max = { center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (direction[i] == 0)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            distance = enter;
            return enter <= exit && enter >= 0;
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
        public static int RoundToInt(float f) { return (int)Round(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
    }

    public static class Time
    {
        /// <summary>
        /// Plain fields that stay as set, whereas Unity's time and deltaTime are read-only and
        /// advanced by the engine each frame.
        /// </summary>
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) { EngineLoop.Output.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture)); }
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        static string dataPath;
        /// <summary>
        /// Always Android in this stub, whereas Unity reports the platform the player actually runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>GAME_DATA_PATH points it elsewhere; otherwise "savedata" under the working folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    dataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                    if (string.IsNullOrEmpty(dataPath)) dataPath = System.IO.Path.Combine(Environment.CurrentDirectory, "savedata");
                    System.IO.Directory.CreateDirectory(dataPath);
                }
                return dataPath;
            }
        }

        public static void OpenURL(string url) { Debug.Log("[device] opens " + url); }

        /// <summary>
        /// Unity shuts the player down; this stub only prints and raises EngineLoop.QuitRequested.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("[device] application quits");
            EngineLoop.QuitRequested = true;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Searches only the GameObjects in EngineLoop.objects and their components, whereas
        /// Unity's also returns loaded assets such as textures and clips.
        /// </summary>
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject o in EngineLoop.objects)
            {
                if (type.IsInstanceOfType(o)) found.Add(o);
                else found.AddRange(o.components.Where(type.IsInstanceOfType));
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable fields in this stub, whereas Unity's Screen.width and height are
        /// read-only and follow the real display.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    /// <summary>Immediate-mode GUI: records what is drawn each frame; the host taps a button by its label.</summary>
    public static class GUI
    {
        internal static readonly List<string> controls = new List<string>();
        internal static string clicked;

        public static IReadOnlyList<string> Drawn { get { return controls; } }

        /// <summary>The host's tap: the next GUI.Button drawn with this label reports a click.</summary>
        public static void Tap(string label) { clicked = label; }

        public static void Label(Rect position, string text) { controls.Add(text); }

        public static bool Button(Rect position, string text)
        {
            controls.Add("[" + text + "]");
            if (clicked != text) return false;
            clicked = null;
            return true;
        }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// Unity's Sprite has no public constructor and comes from Sprite.Create; this one holds
        /// only a name, which SaveGame stores.
        /// </summary>
        public Sprite(string name) { this.name = name; }
    }

    public class Texture2D : Object
    {
        public Texture2D(string name) { this.name = name; }
    }

    public class AudioClip : Object { }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
        /// <summary>
        /// A box centred on the transform's position and sized by its local scale, unlike Unity,
        /// which gives the world-space box of the rendered mesh.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }

        internal override Component CloneTo(GameObject target)
        {
            Renderer copy = (Renderer)base.CloneTo(target);
            copy.material = new Material { color = material.color };
            return copy;
        }

        public override string Describe() { return base.Describe() + " color " + material.color; }
    }

    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// Only sets the flag, which then stays true; Unity starts playback and clears isPlaying, a
        /// read-only property there, when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        /// <summary>
        /// Empty in this stub; Unity plays the clip once.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public override string Describe() { return base.Describe() + (isPlaying ? " playing" : ""); }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Camera : Behaviour { }

    public class Animation : Behaviour { }

    public class Animator : Behaviour
    {
        public string playing = "";

        public void Play(string stateName, int layer, float normalizedTime)
        {
            playing = stateName;
            Debug.Log("[animator] " + name + " plays " + stateName);
        }

        public override string Describe() { return base.Describe() + " state " + playing; }
    }
}
