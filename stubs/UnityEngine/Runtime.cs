// Stand-in for Unity's runtime services: application, log, time, input fed by the host,
// a development build on a desktop, resources read from files, and JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public enum SystemLanguage { English, German, Unknown }

    public enum KeyCode { None, Tab, Return, Escape, Space, A, C, D, E, I, R, S, W, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Application
    {
        private static string dataPath = Path.Combine(Path.GetTempPath(), "game-client");

        public static RuntimePlatform platform
        {
            // A fixed value, whereas Unity reports the platform the player really runs on.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static SystemLanguage systemLanguage
        {
            // A fixed value, whereas Unity reports the device's language.
            get { return SystemLanguage.English; }
        }

        // The folder the host chose for the player's saved files.
        public static string persistentDataPath
        {
            // Here the property can be set and the getter creates the folder, whereas in Unity the
            // property is read-only.
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        public static void Quit()
        {
            Host.Quit();
        }
    }

    public static class SystemInfo
    {
        public static DeviceType deviceType
        {
            // A fixed value, whereas Unity detects the kind of device.
            get { return DeviceType.Desktop; }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A plain field with no effect, whereas in Unity this is a property that controls screen
        /// dimming.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        // A development build: the client's own switch to the servers on this machine.
        public static bool isDebugBuild
        {
            get { return true; }
        }

        public static void Log(object message)
        {
            Host.Log.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Host.Log.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Host.Errors.Add(message.ToString());
            Host.Log.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            LogError(exception);
        }
    }

    public static class Time
    {
        private static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static float fixedDeltaTime
        {
            // Fixed and read-only here, whereas Unity's default is also 0.02 but can be changed.
            get { return 0.02f; }
        }

        public static float realtimeSinceStartup
        {
            // Counts from when this class is initialized, whereas Unity counts from when the
            // application started.
            get { return (float)clock.Elapsed.TotalSeconds; }
        }
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static float scroll;
        private static Touch[] pinch = new Touch[0];
        private static Touch[] touches = new Touch[0];

        public static Vector2 mouseScrollDelta { get; private set; }

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touches.Length)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return down.Contains(key) || held.Contains(key);
        }

        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
                case "Vertical":
                    return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
                default:
                    throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }

        private static float Axis(KeyCode arrow, KeyCode letter)
        {
            return GetKey(arrow) || GetKey(letter) ? 1f : 0f;
        }

        internal static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        internal static void Hold(KeyCode key, bool hold)
        {
            if (hold && held.Add(key))
            {
                pressed.Add(key);
            }
            else if (!hold)
            {
                held.Remove(key);
            }
        }

        internal static void Scroll(float y)
        {
            scroll += y;
        }

        // Two fingers, for one frame, that move apart (a positive amount) or together by the amount.
        internal static void Pinch(float amount)
        {
            float from = Math.Abs(amount);
            float to = from + amount / 2f;
            pinch = new[]
            {
                new Touch { position = new Vector2(-to, 0f), deltaPosition = new Vector2(from - to, 0f) },
                new Touch { position = new Vector2(to, 0f), deltaPosition = new Vector2(to - from, 0f) },
            };
        }

        internal static void BeginFrame()
        {
            down = new HashSet<KeyCode>(pressed);
            pressed.Clear();
            mouseScrollDelta = new Vector2(0f, scroll);
            scroll = 0f;
            touches = pinch;
            pinch = new Touch[0];
        }

        internal static void EndFrame()
        {
            down.Clear();
            mouseScrollDelta = Vector2.zero;
            touches = new Touch[0];
        }

        internal static void Clear()
        {
            held.Clear();
            pressed.Clear();
            down.Clear();
            scroll = 0f;
            pinch = new Touch[0];
        }
    }

    public class TouchScreenKeyboard
    {
        public enum Status { Visible, Done, Canceled, LostFocus }

        public Status status { get; private set; }

        // A desktop has no on-screen keyboard.
        public static TouchScreenKeyboard Open(string text)
        {
            return null;
        }
    }

    public sealed class Ping
    {
        public bool isDone { get; private set; }

        public int time { get; private set; } = -1;

        public Ping(string address)
        {
            Send(address);
        }

        private async void Send(string address)
        {
            try
            {
                using (var ping = new System.Net.NetworkInformation.Ping())
                {
                    var reply = await ping.SendPingAsync(address, 1000);
                    if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        time = (int)reply.RoundtripTime;
                    }
                }
            }
            catch (Exception)
            {
            }
            isDone = true;
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            // Only public fields and properties are filled here, so private fields marked
            // SerializeField keep their defaults, whereas Unity's JsonUtility fills those fields
            // and ignores properties.
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    // Text assets are the files under the host's Resources folder (path without extension);
    // prefabs are what the host registered; sprites are blank placeholders named after their path.
    public static class Resources
    {
        private static readonly Dictionary<string, Sprite[]> sheets = new Dictionary<string, Sprite[]>();

        public static Object Load(string path)
        {
            return (Object)Host.LoadPrefab(path) ?? LoadText(FindFile(path));
        }

        public static T Load<T>(string path) where T : Object
        {
            if (path == null)
            {
                return null;
            }
            if (typeof(T) == typeof(Sprite))
            {
                // Every path, even one with no file, gives a new blank sprite, whereas Unity
                // returns null when nothing is found.
                return (T)(Object)new Sprite { name = path };
            }
            return Load(path) as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite))
            {
                if (!sheets.TryGetValue(path, out Sprite[] sheet))
                {
                    // Each path gives the same two blank sprites, cached per path, whereas Unity
                    // returns the sprites actually in the sheet, or an empty array.
                    sheet = new[] { new Sprite { name = path + "_0" }, new Sprite { name = path + "_1" } };
                    sheets[path] = sheet;
                }
                return (T[])(object)sheet;
            }
            string folder = Path.Combine(Host.ResourcesPath, path);
            if (typeof(T) != typeof(TextAsset) || !Directory.Exists(folder))
            {
                return new T[0];
            }
            return Directory.GetFiles(folder).OrderBy(f => f).Select(LoadText).Cast<T>().ToArray();
        }

        private static string FindFile(string path)
        {
            string folder = Path.GetDirectoryName(Path.Combine(Host.ResourcesPath, path));
            return Directory.Exists(folder)
                ? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path))
                : null;
        }

        private static TextAsset LoadText(string file)
        {
            return file == null ? null : new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
