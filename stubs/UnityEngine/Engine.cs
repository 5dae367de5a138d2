// Stand-in for Unity's runtime (UnityEngine, UnityEngine.SceneManagement): the frame loop, Time, Input, Application, Debug, PlayerPrefs, Resources, scenes, Android bridge.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // Unity's part: the frame loop that the host and tests drive.
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Queue<(string obj, string method, string arg)> messages = new Queue<(string, string, string)>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), nextPressed = new HashSet<KeyCode>();
        internal static bool inEndOfFrame;

        public static bool QuitRequested { get; internal set; }

        public static void PressKey(KeyCode key) => nextPressed.Add(key);

        public static void Run(float seconds) => Step(Math.Max(0, (int)Math.Ceiling(seconds / FrameTime - 1e-4)));

        public static void Step(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        // One frame, in Unity's order.
        public static void Step()
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.scaledSeconds += Time.deltaTime;
            Time.unscaledSeconds += FrameTime;
            pressed.UnionWith(nextPressed);
            nextPressed.Clear();

            for (int n = messages.Count; n > 0; n--)
            {
                var (obj, method, arg) = messages.Dequeue();
                GameObject target = GameObject.Find(obj);
                if (target == null) Debug.LogError("UnitySendMessage: object " + obj + " not found");
                else target.SendMessage(method, arg);
            }
            SceneManager.Advance();

            Behaviour[] all = behaviours.ToArray();
            foreach (Behaviour b in all)
            {
                if (!b.live || b.started) continue;
                b.started = true;
                (b as MonoBehaviour)?.Message("Start");
            }
            // Only Update is sent here, unlike Unity, which also calls FixedUpdate and LateUpdate.
            foreach (Behaviour b in all)
            {
                if (!b.live || !b.started) continue;
                if (b is MonoBehaviour mb) mb.Message("Update");
                else if (b is Animator a) a.Update(Time.deltaTime);
            }

            foreach (Coroutine c in coroutines.ToArray())
                if (c.Ready(false)) c.Advance();
            inEndOfFrame = true;
            foreach (Coroutine c in coroutines.ToArray())
                if (c.Ready(true)) c.Advance();
            inEndOfFrame = false;
            coroutines.RemoveAll(c => c.done);

            pressed.Clear();
        }

        public static void SendApplicationPause(bool paused) => Broadcast("OnApplicationPause", paused);

        internal static void Broadcast(string message, object value = null)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (b is MonoBehaviour mb && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                    mb.Message(message, value, value != null);
        }

        // A scene load destroys a root object and its tree at once.
        internal static void DestroyNow(GameObject go)
        {
            var tree = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
            foreach (GameObject g in tree)
                foreach (Component k in g.components.ToArray())
                    if (k is Behaviour b && b.live) { b.live = false; (b as MonoBehaviour)?.Message("OnDisable"); }
            foreach (GameObject g in tree)
            {
                foreach (Component k in g.components.ToArray()) Retire(k);
                g.destroyed = true;
                objects.Remove(g);
            }
            go.transform.parentT?.children.Remove(go.transform);
        }

        static void Retire(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.live) { b.live = false; (b as MonoBehaviour)?.Message("OnDisable"); }
                (b as MonoBehaviour)?.StopAllCoroutines();
                if (b.awoken) (b as MonoBehaviour)?.Message("OnDestroy");
                behaviours.Remove(b);
            }
            c.destroyed = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        internal static double scaledSeconds, unscaledSeconds;
        public static float time => (float)scaledSeconds;
        public static float unscaledTime => (float)unscaledSeconds;
        /// <summary>
        /// This advances only with Step, by a fixed 1/60 s a frame, unlike Unity, where it is real
        /// elapsed time.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1080 by 1920, unlike Unity, which reports the actual display
        /// size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum SystemLanguage { English = 10, ChineseSimplified = 40 }

    public static class Application
    {
        public static string persistentDataPath
            => Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") is string p && p != ""
                ? p : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WaterSort");

        /// <summary>
        /// The version string is fixed, unlike Unity, which returns the version set in the player
        /// settings.
        /// </summary>
        public static string version => "1.0.0";
        /// <summary>
        /// The value is only stored, and frames always last FrameTime whatever it is set to.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Only two languages come out, chosen from the UI culture, unlike Unity, which reports the
        /// system language from its full list.
        /// </summary>
        public static SystemLanguage systemLanguage
            => CultureInfo.CurrentUICulture.Name.StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        // Sends OnApplicationQuit to every behaviour once and marks the application as quitting.
        public static void Quit()
        {
            if (Engine.QuitRequested) return;
            // The application does not exit and Step keeps running frames, so the host must check
            // QuitRequested, unlike Unity, where the player closes.
            Engine.QuitRequested = true;
            Engine.Broadcast("OnApplicationQuit");
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message);
        public static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Out.WriteLine("Error: " + message);

        public static void LogException(Exception e)
        {
            Console.Out.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
            Console.Error.WriteLine(e);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null && loadedFrom == FilePath) return prefs;
                loadedFrom = FilePath;
                prefs = File.Exists(loadedFrom)
                    ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(loadedFrom)) ?? new Dictionary<string, object>()
                    : new Dictionary<string, object>();
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
            => Prefs.TryGetValue(key, out object v) && (v is long || v is int) ? Convert.ToInt32(v) : defaultValue;

        public static string GetString(string key, string defaultValue = "")
            => Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);

        /// <summary>
        /// Each set writes the whole file at once, unlike Unity, which writes preferences to disk
        /// on Save or when the application quits.
        /// </summary>
        static void Set(string key, object value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs, Formatting.Indented));
        }
    }

    public static class Resources
    {
        // Json.NET fills public fields and properties plus [SerializeField] private fields, as Unity serializes them.
        sealed class Resolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                List<MemberInfo> members = base.GetSerializableMembers(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsDefined(typeof(SerializeField), true) && !members.Contains(f)) members.Add(f);
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                if (member is FieldInfo f && f.IsDefined(typeof(SerializeField), true)) p.Readable = p.Writable = true;
                return p;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new Resolver(), ObjectCreationHandling = ObjectCreationHandling.Replace };

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type type)
        {
            // Assets are files under a Resources folder next to the program: ScriptableObjects and
            // other plain objects come from .json, TextAssets from .txt, .csv or .json. Unlike
            // Unity, prefabs and components never load and give null.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Object result = null;
            if (typeof(ScriptableObject).IsAssignableFrom(type) && File.Exists(file + ".json"))
            {
                result = ScriptableObject.CreateInstance(type);
                JsonConvert.PopulateObject(File.ReadAllText(file + ".json"), result, settings);
            }
            else if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string text = new[] { ".txt", ".csv", ".json" }.Select(e => file + e).FirstOrDefault(File.Exists);
                if (text != null) result = new TextAsset(File.ReadAllText(text));
            }
            else if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject) && File.Exists(file + ".json"))
                result = (Object)JsonConvert.DeserializeObject(File.ReadAllText(file + ".json"), type, settings);
            if (result != null && result.name == "") result.name = Path.GetFileName(path);
            return result;
        }
    }

    // Reaches the Java side's stand-in: the C# class whose full name is the Java class name.
    public class AndroidJavaClass
    {
        readonly Type type;

        public AndroidJavaClass(string className)
        {
            type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
                   ?? throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args)
        {
            object r = Invoke(methodName, args);
            return r == null ? default : r is T t ? t : (T)Convert.ChangeType(r, typeof(T), CultureInfo.InvariantCulture);
        }

        object Invoke(string methodName, object[] args)
        {
            args ??= new object[0];
            MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length)
                ?? throw new Exception("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName);
            ParameterInfo[] ps = m.GetParameters();
            object[] converted = args.Select((a, i) => a == null || ps[i].ParameterType.IsInstanceOfType(a)
                ? a : Convert.ChangeType(a, ps[i].ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try { return m.Invoke(null, converted); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static AsyncOperation pending;
        static string pendingName;

        // The scenes "in build settings": a builder that creates the scene's objects.
        public static void Register(string name, Action builder) => scenes[name] = builder;

        public static void LoadScene(string sceneName)
        {
            AsyncOperation op = LoadSceneAsync(sceneName);
            if (op != null) op.immediate = true;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            pending = new AsyncOperation();
            pendingName = sceneName;
            return pending;
        }

        // Called once a frame: loads the pending scene once it may, else moves its progress on.
        internal static void Advance()
        {
            AsyncOperation op = pending;
            if (op == null) return;
            if (!op.immediate && (op.progress < 0.9f || !op.allowSceneActivation))
            {
                // Progress rises a fixed 0.3 a frame rather than with real loading: a call gives
                // 0, then 0.3, 0.6 and 0.9 on the next three Steps, and the scene loads on the
                // fourth if allowSceneActivation is true.
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                return;
            }
            pending = null;
            foreach (GameObject go in Engine.objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroyOnLoad) Engine.DestroyNow(go);
            scenes[pendingName]();
            op.progress = 1f;
            op.isDone = true;
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool immediate;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.Serialization
{
    /// <summary>
    /// The attribute only records the old name, and the Resources resolver does not read it, so
    /// data saved under that name is not loaded into the field, unlike Unity's serializer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
        public string oldName { get; }
    }
}

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        // Queued; the next frame delivers it with GameObject.Find(objectName).SendMessage(methodName, arg).
        public static void UnitySendMessage(string objectName, string methodName, string arg)
            => UnityEngine.Engine.messages.Enqueue((objectName, methodName, arg));
    }
}
