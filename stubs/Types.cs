// Stand-in for the Unity engine's value types, assets, rendering, audio, input and resources
// (UnityEngine): plain data the scripts read and write, printed where a player would hear it.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => default;
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        /// <summary>
        /// Prints x and y only, to two decimals at most; Unity's Vector3 text includes z as well.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    // Only the angle about z, which is all a 2D game turns.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public override string ToString() => $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at a sixtieth of a second, so timed motion depends only on frame counts; in Unity
        /// it is the measured time of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine($"audio {clip.name} at volume {volumeScale}");
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
    }

    // Nothing is drawn, so playing an animation shows nothing.
    public class Animation : Behaviour
    {
        public void Play() { }
        public void Rewind() { }
        public void Stop() { }
    }

    public class Camera
    {
        public static Camera main = new Camera();
        // One world unit a pixel.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Application
    {
        /// <summary>
        /// A writable field that starts at the working folder, so tests can point saves elsewhere;
        /// Unity's is a read-only property with a per-platform folder.
        /// </summary>
        public static string persistentDataPath = Environment.CurrentDirectory;
    }

    public static class Resources
    {
        // One sprite per file in Resources/PATH beside the binaries, named by the file.
        public static T[] LoadAll<T>(string path) where T : Object
            => Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path))
                .Select(f => (T)(Object)new Sprite { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // One touch, pressed, moved and released by the host; the mouse follows it, as on a phone.
    public static class Input
    {
        static Touch touch;
        static bool touching, pressed;
        static Vector2 target;
        static TouchPhase end = TouchPhase.Ended;

        public static int touchCount => touching ? 1 : 0;
        public static Touch GetTouch(int index) => index < touchCount ? touch : throw new ArgumentException("Index out of bounds.");
        public static Vector3 mousePosition => touch.position;

        public static void Press(Vector2 at) { pressed = true; target = at; }
        public static void Move(Vector2 to) => target = to;
        public static void Release() => (pressed, end) = (false, TouchPhase.Ended);
        public static void Cancel() => (pressed, end) = (false, TouchPhase.Canceled);
        internal static void Reset() => pressed = touching = false;

        internal static void Frame()
        {
            if (pressed)
            {
                bool still = touch.position.x == target.x && touch.position.y == target.y;
                touch.phase = !touching || touch.phase == end ? TouchPhase.Began : still ? TouchPhase.Stationary : TouchPhase.Moved;
                touching = true;
                touch.position = target;
            }
            else if (touching && touch.phase != end) touch.phase = end;
            else touching = false;
        }
    }
}
