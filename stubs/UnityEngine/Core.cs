// Stand-in for Unity's player services: Time, Debug (to the console), PlayerPrefs (kept in a file under
// Application.persistentDataPath), Application, Screen, SystemInfo, Resources (text tables read from
// Resources/ beside the program; other assets are blank placeholders), the coroutine yield types and
// the inspector attributes. Values that a phone would give (screen size, device) are plain settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        internal static void Advance(float dt) { deltaTime = dt; time += dt; frameCount++; }
        internal static void Reset() { deltaTime = time = 0; frameCount = 0; }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        sealed class Logger : ILogger { public bool logEnabled { get; set; } = true; }
        public static ILogger unityLogger { get; } = new Logger();
        /// Where the log goes (the console unless the host or a test points it elsewhere).
        public static Action<string, string> sink = (kind, text) => Console.WriteLine(kind + text);

        static void Write(string kind, object message) { if (unityLogger.logEnabled) sink(kind, message == null ? "Null" : message.ToString()); }
        public static void Log(object message) => Write("[log] ", message);
        public static void LogWarning(object message) => Write("[warn] ", message);
        public static void LogError(object message) => Write("[error] ", message);
        public static void LogException(Exception exception) => Write("[exception] ", exception);
    }

    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
                public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }
        static Store store;
        static string loadedFrom;
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Store S
        {
            get
            {
                if (store == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return store;
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(S));
        }
        public static int GetInt(string key, int defaultValue = 0) => S.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => S.strings.TryGetValue(key, out var v) ? v : defaultValue;
        /// <summary>
        /// Each set writes the file at once here, unlike Unity, which writes PlayerPrefs to disk
        /// only on Save() or on quitting.
        /// </summary>
        public static void SetInt(string key, int value) { S.ints[key] = value; Save(); }
        public static void SetString(string key, string value) { S.strings[key] = value; Save(); }
        public static void DeleteKey(string key) { S.ints.Remove(key); S.strings.Remove(key); Save(); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class Application
    {
        static string dataDir;
        /// The phone's data folder: the host sets it (else ./run/data).
        public static string persistentDataPath
        {
            get => dataDir ??= Path.GetFullPath(Path.Combine("run", "data"));
            set => dataDir = Path.GetFullPath(value);
        }
        public static string temporaryCachePath => Path.Combine(persistentDataPath, "cache");
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string version { get; set; } = "1.0.0";
        /// <summary>
        /// Fixed true here, whereas Unity answers for the platform the player actually runs on.
        /// </summary>
        public static bool isMobilePlatform => true;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static event Func<bool> wantsToQuit;
        /// Set when the game calls Quit(); the host ends its loop on it.
        public static bool quitRequested { get; private set; }
        /// <summary>
        /// Only raises quitRequested here, and wantsToQuit is not asked until the host calls
        /// EngineLoop.Quit; Unity's Quit asks it and closes the player.
        /// </summary>
        public static void Quit() { quitRequested = true; }
        internal static void Reset() { wantsToQuit = null; quitRequested = false; }
        internal static bool AskQuit()
        {
            if (wantsToQuit == null) return true;
            foreach (Func<bool> f in wantsToQuit.GetInvocationList()) if (!f()) return false;
            return true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These can be set here; in Unity they are read-only and give the real screen size.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static int sleepTimeout { get; set; }
        internal static void Reset() { width = 1080; height = 1920; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class SystemInfo
    {
        public static string deviceModel { get; set; } = "StandIn Phone";
        public static string deviceName { get; set; } = "standin";
        public static string operatingSystem { get; set; } = "Android OS 10 / API-29";
        public static DeviceType deviceType => DeviceType.Handheld;
        static string id, idFolder;
        /// A stable id for this data folder, as a phone keeps one.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (id != null && idFolder == Application.persistentDataPath) return id;
                idFolder = Application.persistentDataPath;
                var f = Path.Combine(Application.persistentDataPath, "device_id.txt");
                if (File.Exists(f)) return id = File.ReadAllText(f).Trim();
                // A random id kept in the data folder here, whereas Unity takes this from the
                // device.
                id = Guid.NewGuid().ToString("N");
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(f, id);
                return id;
            }
        }
    }

    public static class Handheld
    {
        /// <summary>
        /// Only logs a line here; Unity vibrates the device.
        /// </summary>
        public static void Vibrate() => Debug.Log("(vibrate)");
    }

    public static class GUIUtility
    {
        /// The phone's clipboard.
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color c)
        {
            Color32 k = c;
            return k.r.ToString("X2") + k.g.ToString("X2") + k.b.ToString("X2");
        }
        public static bool TryParseHtmlString(string s, out Color color)
        {
            color = Color.white;
            if (string.IsNullOrEmpty(s)) return false;
            // Here a string without '#' is read as hex too, and only 6 or 8 digits parse; Unity
            // also reads the '#RGB' and '#RGBA' forms and treats a string without '#' as a color
            // name.
            s = s.TrimStart('#');
            if (s.Length != 6 && s.Length != 8) return false;
            try
            {
                byte P(int i) => Convert.ToByte(s.Substring(i, 2), 16);
                color = new Color32(P(0), P(2), P(4), s.Length == 8 ? P(6) : (byte)255);
                return true;
            }
            catch (FormatException) { return false; }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        /// The folder of the game's resources beside the program.
        public static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        /// A text asset is read from Resources/<path>.txt (null when missing, as Unity answers). A
        /// GameObject is a blank prefab placeholder; other assets (sprites, textures, audio, shaders) are
        /// blank placeholders.
        public static Object Load(string path, Type type)
        {
            var key = type.Name + ":" + path;
            if (loaded.TryGetValue(key, out var o) && !o.destroyed) return o;
            if (type == typeof(TextAsset))
            {
                var f = Path.Combine(Root, path + ".txt");
                o = File.Exists(f) ? new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) } : null;
            }
            else if (type == typeof(GameObject) || type == typeof(Object))
                o = new GameObject(Path.GetFileName(path), true) { placeholder = true };
            else
            {
                try { o = (Object)Activator.CreateInstance(type, true); o.name = Path.GetFileName(path); }
                catch (MissingMethodException) { o = null; }
            }
            if (o != null) loaded[key] = o;
            return o;
        }
        internal static void Reset() => loaded.Clear();
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    /// Nothing is drawn here, so the end of a frame is the next time the coroutine is stepped.
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : System.Collections.IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
        /// <summary>
        /// Only 0 or 1 here; Unity reports the fraction loaded in between.
        /// </summary>
        public float progress => isDone ? 1 : 0;
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal EngineLoop.Routine routine;
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
