// Stand-in for the Unity engine (not Unity's code): time, input, saved preferences, application,
// sound, animation and the other small types the game's scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Game time runs at real time times timeScale; at 0 every Invoke and WaitForSeconds waits.</summary>
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? down;
        public static bool GetKeyDown(KeyCode key) { return down == key; }
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
        static string file;

        /// <summary>The host's file (read now, written by Save), or null for memory only.</summary>
        public static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var part = line.Split('\t');
                if (part.Length == 3) values[part[1]] = part[0] == "int" ? int.Parse(part[2], CultureInfo.InvariantCulture) : (object)part[2];
            }
        }

        public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

        public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
        }
    }

    public enum RuntimePlatform { OSXEditor, Android }

    public static class Application
    {
        /// <summary>
        /// Always Android here, unlike Unity, which reports the platform the player actually runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int loadedLevel { get; internal set; }

        /// <summary>A browser is a host of its own: the address is written to the log.</summary>
        public static void OpenURL(string url) { Debug.Log("open url: " + url); }

        public static void Quit()
        {
            Debug.Log("quit");
            Engine.quit = true;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Only stored: the device's sleep is never changed, unlike Unity, where this sets the
        /// screen's sleep timeout.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return Math.Max(min, Math.Min(max, value)); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.log(message + ""); }
        public static void LogException(Exception exception, Object context) { Engine.log("exception in " + context?.name + ": " + exception); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public enum PlayMode { StopSameLayer, StopAll }

    public class Camera : Behaviour { }

    public class MeshRenderer : Behaviour { }

    /// <summary>No sound is made: a played clip is written to the log; only a loop goes on playing.</summary>
    public class AudioSource : Behaviour
    {
        public bool mute, loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = loop;
            Debug.Log("sound: " + name);
        }

        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AnimationState
    {
        public float speed = 1, time, length = 1;
    }

    /// <summary>Every clip asked for is a blank one of one second.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        double end;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var state)) states[name] = state = new AnimationState();
                return state;
            }
        }

        /// <summary>
        /// The mode is ignored and only the clip played last counts as playing, whereas Unity's
        /// StopSameLayer leaves clips on other layers running; the state's time is never advanced
        /// here.
        /// </summary>
        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            playing = animation;
            end = Engine.time + this[animation].length / Math.Abs(this[animation].speed);
            return true;
        }

        public bool IsPlaying(string name) { return playing == name && Engine.time < end; }
    }

    /// <summary>No physics: the host delivers a contact when told.</summary>
    public class Collision
    {
        public GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
    }

    public class Collider : Component { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(sceneBuildIndex); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// A plain field: setting it neither clamps it to a range nor raises onValueChanged, unlike
        /// Unity's Slider.
        /// </summary>
        public float value;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Image : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void FlushEvents() { Debug.Log("analytics: events flushed"); }
    }
}
