// Stand-in for UnityEngine's small types and services (Vector3, Color, Time, Random, Debug,
// Application, Input, Resources, assets, audio, Animator, scenes), only what the game calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color black => new Color(0, 0, 0);
        public static Color white => new Color(1, 1, 1);

        /// <summary>
        /// Compares exactly, unlike Unity, which treats colours as equal when they differ by less
        /// than a small epsilon.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object o) => o is Color c && c == this;
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
        public override string ToString() => $"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})";
    }

    public static class Mathf
    {
        public static int Min(int a, int b) => a < b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;
        public static int Abs(int value) => value < 0 ? -value : value;
    }

    public enum KeyCode { None, Q }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);

        /// <summary>max is excluded; equal bounds give min.</summary>
        public static int Range(int min, int max) => max > min ? min + rng.Next(max - min) : min;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
            Engine.Errors.Add(exception.ToString());
        }
    }

    public static class Application
    {
        /// <summary>The folder named by PERSISTENT_DATA_PATH, else save/ under the current directory.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }

        /// <summary>There is no keyboard here.</summary>
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>The art is missing: textures, sprites and clips are blank placeholders named by their path.</summary>
    public class Texture : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip lasts one second here, unlike Unity, where length is the clip's real
        /// duration. So isPlaying turns false about one second after Play unless loop is set.
        /// </summary>
        public float length => 1;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        /// <summary>Texts from Resources/ beside the assemblies, prefabs from the registered table, placeholders for art.</summary>
        public static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject))
                return Engine.BuildPrefab(path);
            if (typeof(Texture).IsAssignableFrom(type) || typeof(Sprite).IsAssignableFrom(type) || typeof(AudioClip).IsAssignableFrom(type))
            {
                // Any texture, sprite or clip path, even a misspelt one, gives a new blank object
                // here, whereas Unity returns null for a missing asset.
                var asset = (Object)Activator.CreateInstance(type);
                asset.name = path;
                return asset;
            }
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            foreach (var file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            return null;
        }
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        double startedAt;

        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;

        public bool isPlaying => playing && clip != null && (loop || Time.now < startedAt + clip.length - Engine.Epsilon);

        public void Play() { playing = true; startedAt = Time.now; }
        public void Pause() => playing = false;
        public void Stop() => playing = false;
    }

    public class Animator : Behaviour
    {
        internal readonly List<string> triggers = new List<string>();

        /// <summary>
        /// Only records the name and runs no state machine, so unlike Unity no transition or
        /// animation event follows.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene is replaced by the one the host registered under name.</summary>
        public static void LoadScene(string sceneName) => Engine.PendingScene = sceneName;
    }
}
