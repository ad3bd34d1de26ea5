// Stand-in for the Unity engine (not Unity): the values, components and services that the game's
// scripts call, each doing the plain thing. Sprites and clips are plain named objects.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        /// <summary>
        /// Only x and y are printed, while Unity prints z too.
        /// </summary>
        public override string ToString() => $"({x:0.0}, {y:0.0})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Engine.step * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Values live only in memory for the process, while Unity's PlayerPrefs persist between
        /// runs.
        /// </summary>
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) ? (int)v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out var v) ? (float)v : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public static class Resources
    {
        /// <summary>
        /// The result is never null: it is a new AudioClip named after the last path part, whatever
        /// the path or type, while Unity returns null when nothing is found.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) => new AudioClip { name = path.Substring(path.LastIndexOf('/') + 1) };
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class GUIStyle { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> values = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out var v) && v;
    }

    // Prints each clip it starts, so a run shows what sounds.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, while in Unity it turns false when a clip that does not
        /// loop ends.
        /// </summary>
        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying)
                Console.WriteLine("sound: " + clip.name);
        }

        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }

    // A box around the position; two colliders touch where they overlap in x and y.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            return Math.Abs(d.x) < (size.x + other.size.x) / 2 && Math.Abs(d.y) < (size.y + other.size.y) / 2;
        }
    }

    // Orthographic: screen points are in world units from the view's lower left corner.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5, aspect = 16 / 9f;

        /// <summary>
        /// Results are in world units, while Unity's screen points are in pixels.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position) =>
            position - transform.position + new Vector3(orthographicSize * aspect, orthographicSize);
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.tap;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => Engine.pending = index;
        public static void LoadLevel(string name) => LoadLevel(Engine.names.IndexOf(name));
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public enum AndroidActivityIndicatorStyle { Small }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
    }

    // Forwards to the platform that is made active (PlayGamesPlatform.Activate).
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        string userName { get; }
        string id { get; }
        bool underage { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }
}
