// Stands in for the Unity engine: Resources (files under <root>/Resources, prefab description files), PlayerPrefs, Application, WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public byte[] bytes { get; }
        public string text => Encoding.UTF8.GetString(bytes);
        internal TextAsset(byte[] bytes) { this.bytes = bytes; }
    }

    public static class Resources
    {
        /// <summary>
        /// Only these three extensions are tried, while Unity also loads TextAssets from other text
        /// files such as .xml, .csv and .html.
        /// </summary>
        static readonly string[] textExts = { ".bytes", ".txt", ".json" };

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        // GameObject from <path>.prefab, TextAsset from <path>.bytes/.txt/.json; untyped, a .png
        // gives a blank Texture2D; any other asked-for type is a blank placeholder (no art here).
        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(Application.Root, "Resources", path);
            string name = Path.GetFileName(path);
            if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(file + ".prefab"))
                return Prefab.Load(file + ".prefab");
            if (type.IsAssignableFrom(typeof(TextAsset)))
                foreach (string ext in textExts)
                    if (File.Exists(file + ext)) return new TextAsset(File.ReadAllBytes(file + ext)) { name = name };
            if (type == typeof(Object))
                return File.Exists(file + ".png") ? new Texture2D(0, 0) { name = name } : null;
            if (type == typeof(GameObject) || type == typeof(TextAsset)) return null;
            // The placeholder is created whether or not any file exists for the path, while
            // Unity's Resources.Load gives null for an asset it cannot find.
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        /// <summary>
        /// Nothing is unloaded, and the operation is already finished when it is returned, while
        /// Unity's runs on over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { progress = 1f, isDone = true };
    }

    // Builds a template GameObject (not in any scene) from a prefab description file.
    static class Prefab
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static GameObject Load(string file)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                return Build(doc.RootElement, null);
        }

        static GameObject Build(JsonElement e, Transform parent)
        {
            var go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject", true);
            Transform t = go.transform;
            if (parent != null) t.SetParentQuiet(parent, false);
            foreach (JsonProperty p in e.EnumerateObject())
            {
                JsonElement v = p.Value;
                switch (p.Name)
                {
                    case "tag": go.tag = v.GetString(); break;
                    case "layer": go.layer = LayerMask.NameToLayer(v.GetString()); break;
                    case "active": go.activeSelf = v.GetBoolean(); break;
                    case "position": t.localPosition = (Vector3)Convert(v, typeof(Vector3)); break;
                    case "rotation": t.localRotation = Quaternion.Euler((Vector3)Convert(v, typeof(Vector3))); break;
                    case "scale": t.localScale = (Vector3)Convert(v, typeof(Vector3)); break;
                    case "components":
                        foreach (JsonElement c in v.EnumerateArray()) AddComponent(go, c);
                        break;
                    case "children":
                        foreach (JsonElement c in v.EnumerateArray()) Build(c, t);
                        break;
                }
            }
            return go;
        }

        static void AddComponent(GameObject go, JsonElement e)
        {
            Type type = Resolve(e.GetProperty("type").GetString());
            Component comp = go.Attach(type, false);
            foreach (JsonProperty p in e.EnumerateObject())
            {
                if (p.Name == "type") continue;
                if (comp is Animator a && p.Name == "clips")
                {
                    foreach (JsonProperty clip in p.Value.EnumerateObject())
                    {
                        a.clips[clip.Name] = clip.Value.GetSingle();
                        if (a.state == null) a.state = clip.Name;
                    }
                    continue;
                }
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
                FieldInfo f = type.GetField(p.Name, flags);
                if (f != null) { f.SetValue(comp, Convert(p.Value, f.FieldType)); continue; }
                PropertyInfo prop = type.GetProperty(p.Name, flags);
                if (prop != null) prop.SetValue(comp, Convert(p.Value, prop.PropertyType));
                else Debug.LogWarning("Prefab: " + type.Name + " has no member " + p.Name);
            }
        }

        static Type Resolve(string name)
        {
            if (types.TryGetValue(name, out Type t)) return t;
            t = typeof(Object).Assembly.GetType("UnityEngine." + name);
            if (t == null)
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    foreach (Type c in asm.GetTypes())
                        if (c.Name == name && typeof(Component).IsAssignableFrom(c)) { t = c; break; }
                    if (t != null) break;
                }
            return types[name] = t ?? throw new ArgumentException("Prefab: unknown component type " + name);
        }

        static object Convert(JsonElement v, Type type)
        {
            if (type == typeof(Vector3) || type == typeof(Vector2))
            {
                var f = new List<float>();
                foreach (JsonElement x in v.EnumerateArray()) f.Add(x.GetSingle());
                if (type == typeof(Vector2)) return new Vector2(f[0], f[1]);
                return new Vector3(f[0], f[1], f.Count > 2 ? f[2] : 0f);
            }
            switch (v.ValueKind)
            {
                case JsonValueKind.String: return v.GetString();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return System.Convert.ChangeType(v.GetDouble(), type);
            }
        }
    }

    public static class PlayerPrefs
    {
        internal class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        internal static Store data;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Store Data => data ?? (data = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store());

        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static string GetString(string key) => Data.strings.TryGetValue(key, out string v) ? v : "";
        /// <summary>
        /// Every set writes the whole store to disk at once, while Unity keeps changes in memory
        /// until Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { DeleteKey(key); Data.ints[key] = value; Save(); }
        public static void SetString(string key, string value) { DeleteKey(key); Data.strings[key] = value; Save(); }
        public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);
        public static void DeleteKey(string key) { Data.ints.Remove(key); Data.strings.Remove(key); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }
    }

    public static class Application
    {
        static string found;

        // env GAME_ROOT, else the first folder holding Resources and StreamingAssets, walking up from
        // the current directory, then from the program's folder.
        internal static string Root => Environment.GetEnvironmentVariable("GAME_ROOT")
            ?? (found = found ?? FindRoot(Directory.GetCurrentDirectory()) ?? FindRoot(AppContext.BaseDirectory) ?? Directory.GetCurrentDirectory());

        static string FindRoot(string dir)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "Resources")) && Directory.Exists(Path.Combine(d.FullName, "StreamingAssets")))
                    return d.FullName;
            return null;
        }

        public static string streamingAssetsPath => Path.Combine(Root, "StreamingAssets");
        public static string persistentDataPath => Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? Path.Combine(Root, "Saves");
        public static void Quit() { EngineLoop.QuitRequested = true; }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        public WWW(string url)
        {
            // Only a local path is read, and it is read at once: an http URL or a missing file
            // leaves text empty with no error, while Unity's WWW would download the URL or report
            // the failure.
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path)) text = Encoding.UTF8.GetString(File.ReadAllBytes(path));
        }

        public string text { get; } = "";
        public override bool keepWaiting => false;
        public void Dispose() { }
    }
}
