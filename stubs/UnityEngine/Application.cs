// Stand-in for the Unity engine (UnityEngine): Application (an Android player; scene loads run the
// builders the host registered), Resources (the assets the host registered, else blank ones),
// Screen and the render and quality settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
    }

    public static class Application
    {
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>();

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName { get; private set; } = "";
        public static int loadedLevel { get; private set; } = -1;

        // Host side: set by Quit().
        public static bool HasQuit { get; private set; }

        // The folder named by the environment variable UNITY_PERSISTENT_DATA_PATH, else one in the temp folder.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "unity-player-data");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // Host side: the scene called name is built by build (creating its GameObjects); the
        // scenes' indexes follow the order of registration.
        public static void RegisterScene(string name, Action build)
        {
            if (!sceneNames.Contains(name)) sceneNames.Add(name);
            builders[name] = build;
        }

        public static void Quit() { HasQuit = true; }

        public static void LoadLevel(string name) { loads.Add(new KeyValuePair<string, AsyncOperation>(name, null)); }
        public static void LoadLevel(int index) { LoadLevel(SceneName(index)); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation();
            loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }

        static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : "#" + index; }

        // At the start of a frame: the first pending async load progresses by 0.3 up to 0.9, then
        // (when scene activation is allowed) reaches 1 and, at the next frame, the scene loads.
        internal static void AdvanceLoads()
        {
            if (loads.Count == 0 || loads[0].Value == null) return;
            KeyValuePair<string, AsyncOperation> next = loads[0];
            AsyncOperation op = next.Value;
            if (op.progress < 0.9f) { op.progress = Math.Min(0.9f, op.progress + 0.3f); return; }
            if (!op.allowSceneActivation) return;
            if (op.progress < 1f) { op.progress = 1f; return; }
            loads.RemoveAt(0);
            Load(next.Key);
            op.isDone = true;
        }

        // At the end of a frame: the loads asked by LoadLevel happen.
        internal static void FinishFrame()
        {
            while (loads.Count > 0 && loads[0].Value == null)
            {
                string name = loads[0].Key;
                loads.RemoveAt(0);
                Load(name);
            }
        }

        internal static void Load(string name)
        {
            foreach (GameObject go in GameObject.LiveObjects())
                if (go.transform.parent == null && !go.keepOnLoad && !go.destroyed) PlayerLoop.DestroyNow(go);
            loadedLevelName = name;
            loadedLevel = sceneNames.IndexOf(name);
            if (builders.TryGetValue(name, out Action build)) PlayerLoop.Build(build);
            else Debug.LogWarning("Scene " + name + " has no builder: it is empty");
            Debug.Log("Loaded scene " + name);
        }

        internal static void Clear()
        {
            sceneNames.Clear();
            builders.Clear();
            loads.Clear();
            loadedLevelName = "";
            loadedLevel = -1;
            targetFrameRate = -1;
            HasQuit = false;
            Screen.width = 1280;
            Screen.height = 720;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

        // Host side: obj stands for the asset at path. A GameObject registered here becomes a
        // prefab: out of the scene, its scripts don't run (register it before adding components,
        // so that they don't wake); Instantiate makes live copies of it.
        public static void Register(string path, Object obj)
        {
            if (obj is GameObject go) go.asset = true;
            registered[path] = obj;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (registered.TryGetValue(path, out Object obj) && Object.Alive(obj) && systemTypeInstance.IsInstanceOfType(obj)) return obj;
            string key = systemTypeInstance.Name + ":" + path;
            if (placeholders.TryGetValue(key, out obj) && Object.Alive(obj)) return obj;
            obj = Blank(systemTypeInstance, path.Split('/').Last());
            if (obj != null) placeholders[key] = obj;
            return obj;
        }

        static Object Blank(Type type, string name)
        {
            Object obj;
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                var go = new GameObject(name);
                go.asset = true;
                return go;
            }
            if (type == typeof(Texture) || type == typeof(Texture2D)) obj = new Texture2D(64, 64);
            else if (type == typeof(AudioClip)) obj = new AudioClip();
            else if (type == typeof(Material)) obj = new Material((Shader)null);
            else if (type == typeof(Shader)) obj = new Shader();
            else if (type == typeof(Mesh)) obj = new Mesh();
            else return null;
            obj.name = name;
            return obj;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1f, isDone = true }; }

        internal static void Clear()
        {
            registered.Clear();
            placeholders.Clear();
        }
    }

    public static class Screen
    {
        // Settable by the host.
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class QualitySettings
    {
        public static int GetQualityLevel() { return 2; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
    }

    public sealed class LightmapData { }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }
}
