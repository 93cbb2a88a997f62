// Stand-in for the rest of Unity's scripting API that the scripts call: Time, Debug, Application,
// PlayerPrefs (in memory), Animator, AudioSource, Renderer, Camera, Screen, Input (fed by the host
// side), WWW (a real HTTP GET), the Android bridge (logs its calls) and the attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        /// <summary>
        /// Every frame counts as exactly 1/60 second times timeScale, unlike Unity, where deltaTime
        /// is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
        public static float time => (float)now;
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Application.Raise(message?.ToString(), LogType.Log);
        internal static void LogException(Exception e) => Application.Raise(e.GetType().Name + ": " + e.Message, LogType.Exception, e.StackTrace);
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static void Raise(string message, LogType type, string stackTrace = "")
        {
            Console.WriteLine(message);
            logMessageReceived?.Invoke(message, stackTrace, type);
        }

        internal static void Reset() => logMessageReceived = null;
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void Quit() => Debug.Log("Quit");
    }

    /// <summary>
    /// Values live only in memory and are cleared by Host.Reset; Unity keeps them on disk between
    /// runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => saved.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void SetFloat(string key, float value) => saved[key] = value;
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static void DeleteAll() => saved.Clear();
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public string state;
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetTrigger(string name) => values[name] = true;
        public void Play(string stateName) => state = stateName;
        public bool GetBool(string name) => values.TryGetValue(name, out object v) && v is bool b && b;
        public float GetFloat(string name) => values.TryGetValue(name, out object v) && v is float f ? f : 0;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets isPlaying, which stays true until Pause; in Unity it turns false once the
        /// clip has finished.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public class Renderer : Component
    {
        public Color color = Color.white;
    }

    public class SpriteRenderer : Renderer { }

    public class Camera : Behaviour
    {
        internal static readonly HashSet<Renderer> seen = new HashSet<Renderer>();
        public float orthographicSize = 5;
        public float aspect = 16f / 9f;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        /// <summary>
        /// The returned z is the input z, unlike Unity, where the input z is a distance from the
        /// camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                p.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize, position.z);
        }

        /// <summary>
        /// A renderer counts as seen only if its position point lies inside the main camera's
        /// orthographic box; Unity tests the renderer's bounds against any camera.
        /// </summary>
        bool Sees(Vector3 point)
        {
            Vector3 p = transform.position;
            return Math.Abs(point.x - p.x) <= orthographicSize * aspect && Math.Abs(point.y - p.y) <= orthographicSize;
        }

        internal static void See()
        {
            Camera camera = main;
            seen.RemoveWhere(r => !Host.IsLive(r));
            foreach (Renderer r in Object.FindObjectsOfType<Renderer>())
            {
                bool visible = camera != null && camera.Sees(r.transform.position);
                if (visible == seen.Contains(r)) continue;
                if (visible) seen.Add(r); else seen.Remove(r);
                r.gameObject.SendMessage(visible ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();
        static Vector3? click;
        static bool mouseDown;
        public static Vector3 mousePosition { get; private set; }

        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static float GetAxisRaw(string name) => Math.Sign(GetAxis(name));
        public static bool GetButtonDown(string name) => down.Contains(name);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        // Host side: held axes, and presses that are down in the next frame only.
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void PressButton(string name) => pressed.Add(name);
        public static void Click(Vector3 screenPosition) => click = screenPosition;

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            mouseDown = click.HasValue;
            if (click.HasValue) mousePosition = click.Value;
            click = null;
        }

        internal static void Release()
        {
            axes.Clear();
            pressed.Clear();
            down.Clear();
            click = null;
            mouseDown = false;
        }
    }

    public class WWW
    {
        readonly Task<string> request;

        // A client for each request, so each one follows the proxy setting of its time.
        public WWW(string url) { request = new HttpClient().GetStringAsync(url); }

        public bool isDone => request.IsCompleted;
        public string text => request.IsCompletedSuccessfully ? request.Result : "";
        public string error => request.IsFaulted ? request.Exception.InnerException.Message : null;
    }

    public class AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        void Log(string kind, string method, object[] args) =>
            Debug.Log(className + "." + method + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject j ? j.className : a)) + ") " + kind);

        /// <summary>
        /// No Java runs. Calls are only logged, and typed results are a new object named after the
        /// method, a "class.field" string for string statics, or default.
        /// </summary>
        public void Call(string method, params object[] args) => Log("Call", method, args);

        public T Call<T>(string method, params object[] args)
        {
            Log("Call", method, args);
            return Make<T>(method);
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            Log("CallStatic", method, args);
            return Make<T>(method);
        }

        public T GetStatic<T>(string field)
        {
            Log("GetStatic", field, new object[0]);
            return typeof(T) == typeof(string) ? (T)(object)(className + "." + field) : Make<T>(field);
        }

        static T Make<T>(string name) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public struct Touch { }
}
