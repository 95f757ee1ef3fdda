// Stand-in for the Unity engine: PlayerPrefs (a file in persistentDataPath), JsonUtility, TextAsset, Resources and AssetBundle (zip files).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath => Path.Combine(EngineLoop.PersistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        /// <summary>
        /// Each change is written to the file at once in this stub, and so are DeleteKey and
        /// DeleteAll. Unity keeps PlayerPrefs changes in memory until Save is called or the
        /// application quits.
        /// </summary>
        private static void Set(string key, string typed)
        {
            Values[key] = typed;
            Save();
        }

        private static string Get(string key, char type)
        {
            return Values.TryGetValue(key, out var v) && v.Length > 1 && v[0] == type ? v.Substring(2) : null;
        }

        public static void SetString(string key, string value) => Set(key, "s:" + value);
        public static void SetInt(string key, int value) => Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture));
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, 's') ?? defaultValue;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, 'i') is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Get(key, 'f') is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        internal static void Reset() => values = null;
    }

    // public fields only, as Unity's serializer
    public static class JsonUtility
    {
        /// <summary>
        /// Only public fields are read and written here. Unity's JsonUtility also serializes
        /// private fields marked [SerializeField].
        /// </summary>
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers = { ti => { for (int i = ti.Properties.Count - 1; i >= 0; i--) if (!(ti.Properties[i].AttributeProvider is System.Reflection.FieldInfo)) ti.Properties.RemoveAt(i); } }
            }
        };

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type) => JsonSerializer.Deserialize(json, type, options);
        public static string ToJson(object obj) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static string ToJson(object obj, bool prettyPrint) =>
            obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions(options) { WriteIndented = prettyPrint });
    }

    public class TextAsset : Object
    {
        private readonly byte[] data;

        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
        internal TextAsset(byte[] data) { this.data = data; }

        public string text => Assets.Text(data);
        public byte[] bytes => data;
        public override string ToString() => text;
    }

    // turns file contents into the asset object a caller asks for
    internal static class Assets
    {
        private static readonly string[] textExt = { ".txt", ".json", ".xml", ".csv", ".tsv", ".bytes", ".html", ".htm", ".yaml", ".yml", ".fnt" };
        private static readonly string[] imageExt = { ".png", ".jpg", ".jpeg" };

        internal static string Text(byte[] data)
        {
            var s = Encoding.UTF8.GetString(data);
            return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
        }

        internal static Type NaturalType(string file)
        {
            var ext = Path.GetExtension(file).ToLowerInvariant();
            if (imageExt.Contains(ext)) return typeof(Texture2D);
            if (ext == ".prefab") return typeof(GameObject);
            if (ext == ".mat") return typeof(Material);
            return typeof(TextAsset);
        }

        // width and height from a PNG or JPEG header; other data gives null
        internal static Texture2D Texture(byte[] data, string name)
        {
            // Only the width and height are read from the image header, and no pixels are decoded
            // here, unlike a texture Unity imports.
            int w = 0, h = 0;
            if (data.Length > 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            else if (data.Length > 4 && data[0] == 0xFF && data[1] == 0xD8)
            {
                for (int i = 2; i + 9 < data.Length && data[i] == 0xFF;)
                {
                    int marker = data[i + 1], len = (data[i + 2] << 8) | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xC3) { h = (data[i + 5] << 8) | data[i + 6]; w = (data[i + 7] << 8) | data[i + 8]; break; }
                    i += 2 + len;
                }
            }
            if (w <= 0 || h <= 0 || w > 8192 || h > 8192) return null;
            return new Texture2D(w, h) { name = name };
        }

        internal static Object Make(byte[] data, string file, Type wanted)
        {
            var name = Path.GetFileNameWithoutExtension(file);
            var natural = NaturalType(file);
            if (wanted == null || wanted == typeof(Object) || wanted.IsAssignableFrom(natural)) wanted = natural;
            if (wanted == typeof(TextAsset)) return new TextAsset(data) { name = name };
            if (wanted == typeof(GameObject))
            {
                // a .prefab entry may list child paths, one a line, that the model carries (as "saddle"),
                // an engine component on a child, as "part:SkinnedMeshRenderer" (a renderer with a blank mesh),
                // an animator with its controller as JSON, as "part:Animator={"states":[...]}",
                // and serialized values of its components, as "Type.field=1,2,3";
                // "#complete": the root holds only what it is given (it adds no component asked for)
                var go = Placeholders.BlankAsset(name);
                var complete = false;
                foreach (var line in Encoding.UTF8.GetString(data).Split('\n').Select(l => l.Trim()))
                {
                    if (line == "#complete") { complete = true; continue; }
                    int eq = line.IndexOf('='), dot = line.IndexOf('.'), colon = line.IndexOf(':');
                    if (colon > 0)
                    {
                        var part = go.transform.Find(line.Substring(0, colon), true).gameObject;
                        var spec = line.Substring(colon + 1).Split(new[] { '=' }, 2);
                        var added = part.AddComponent(typeof(GameObject).Assembly.GetType("UnityEngine." + spec[0], true));
                        if (added is SkinnedMeshRenderer smr) smr.sharedMesh = new Mesh();
                        if (added is Animator animator && spec.Length > 1)
                            animator.runtimeAnimatorController = JsonUtility.FromJson<RuntimeAnimatorController>(spec[1]);
                        continue;
                    }
                    if (eq < 0 || dot < 0 || dot > eq) { go.transform.Find(line, true); continue; }
                    var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(line.Substring(0, dot))).First(t => t != null);
                    var field = type.GetField(line.Substring(dot + 1, eq - dot - 1));
                    var v = line.Substring(eq + 1).Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                    field.SetValue(go.GetComponent(type) ?? go.AddComponent(type), field.FieldType == typeof(Vector3) ? new Vector3(v[0], v[1], v[2]) : Convert.ChangeType(v[0], field.FieldType));
                }
                go.placeholder = !complete;
                return go;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(wanted) && data.Length > 0)
            {
                // a ScriptableObject entry (.asset) holds its public fields as JSON
                var so = (Object)JsonUtility.FromJson(Text(data), wanted);
                so.name = name;
                Placeholders.Fill(so, null);
                return so;
            }
            if (wanted == typeof(Texture2D) && natural == typeof(Texture2D)) return Texture(data, name);
            if (wanted == typeof(Sprite) && natural == typeof(Texture2D))
            {
                var tex = Texture(data, name);
                if (tex == null) return null;
                var s = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                s.name = name;
                return s;
            }
            return Placeholders.Blank(wanted, name);
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        // reads <ResourcesRoot>/<path>.<any extension>
        public static Object Load(string path, Type systemTypeInstance)
        {
            var key = path + "|" + systemTypeInstance.FullName;
            if (loaded.TryGetValue(key, out var o) && o != null) return o;
            var full = Path.Combine(EngineLoop.ResourcesRoot, path);
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            var file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").Where(f => !f.EndsWith(".meta")).OrderBy(f => f).FirstOrDefault();
            if (file == null) return null;
            o = Assets.Make(File.ReadAllBytes(file), file, systemTypeInstance);
            if (o != null && !systemTypeInstance.IsInstanceOfType(o)) o = null;
            return loaded[key] = o;
        }

        /// <summary>
        /// Nothing is unloaded in this stub, and the operation is done at once. Unity frees the
        /// assets that are no longer referenced and completes the operation over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { doneFlag = true };

        internal static void Reset() => loaded.Clear();
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
        public Object[] allAssets => asset == null ? new Object[0] : new[] { asset };
    }

    // a zip archive: each entry is an asset named by its file name (with or without extension) or its full path
    public class AssetBundle : Object
    {
        private Dictionary<string, byte[]> entries;
        private readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        private AssetBundle() { }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            return LoadFromMemory(File.ReadAllBytes(path), Path.GetFileName(path));
        }

        public static AssetBundle LoadFromMemory(byte[] binary) => LoadFromMemory(binary, "");

        internal static AssetBundle LoadFromMemory(byte[] binary, string name)
        {
            try
            {
                var b = new AssetBundle { name = name, entries = new Dictionary<string, byte[]>() };
                using (var zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
                    foreach (var e in zip.Entries.Where(e => e.Name.Length > 0))
                        using (var s = e.Open())
                        using (var m = new MemoryStream())
                        {
                            s.CopyTo(m);
                            b.entries[e.FullName] = m.ToArray();
                        }
                return b;
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to read data for the AssetBundle '" + name + "'.");
                return null;
            }
        }

        private string Entry(string name)
        {
            if (entries == null || name == null) return null;
            return entries.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase))
                ?? entries.Keys.FirstOrDefault(k => string.Equals(Path.GetFileName(k), name, StringComparison.OrdinalIgnoreCase))
                ?? entries.Keys.FirstOrDefault(k => string.Equals(Path.GetFileNameWithoutExtension(k), name, StringComparison.OrdinalIgnoreCase));
        }

        private Object Load(string entry, Type type)
        {
            if (entry == null) return null;
            var key = entry + "|" + type.FullName;
            if (!loaded.TryGetValue(key, out var o))
                loaded[key] = o = Assets.Make(entries[entry], entry, type);
            return o != null && type.IsInstanceOfType(o) ? o : null;
        }

        public Object mainAsset
        {
            get
            {
                if (entries == null || entries.Count == 0) return null;
                // the entry named as the bundle, else its first prefab
                var prefabs = entries.Keys.Where(k => k.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase)).ToList();
                var e = prefabs.FirstOrDefault(k => Path.GetFileNameWithoutExtension(k) == Path.GetFileNameWithoutExtension(name)) ?? prefabs.FirstOrDefault() ?? entries.Keys.First();
                return Load(e, typeof(Object));
            }
        }

        public bool Contains(string name) => Entry(name) != null;

        public string[] GetAllAssetNames() => entries == null ? new string[0] : entries.Keys.Select(k => k.ToLowerInvariant()).ToArray();

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));

        public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));

        public Object LoadAsset(string name, Type type) => Load(Entry(name), type);

        /// <summary>
        /// The asset is loaded at once, and the request is already done on return in this stub.
        /// Unity loads the asset in the background and finishes in a later frame.
        /// </summary>
        public AssetBundleRequest LoadAssetAsync(string name, Type type) => new AssetBundleRequest { asset = LoadAsset(name, type), doneFlag = true };

        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object => LoadAssetAsync(name, typeof(T));

        // images give both their texture and a sprite, as a sprite-mode texture does in Unity
        public Object[] LoadAllAssets() => LoadAllAssets(typeof(Object));

        public T[] LoadAllAssets<T>() where T : Object => LoadAllAssets(typeof(T)).Cast<T>().ToArray();

        public Object[] LoadAllAssets(Type type)
        {
            var result = new List<Object>();
            if (entries == null) return result.ToArray();
            foreach (var e in entries.Keys.ToArray())
            {
                var natural = Assets.NaturalType(e);
                if (type.IsAssignableFrom(natural)) result.Add(Load(e, natural));
                if (natural == typeof(Texture2D) && type.IsAssignableFrom(typeof(Sprite))) result.Add(Load(e, typeof(Sprite)));
            }
            return result.Where(o => o != null).ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (var o in loaded.Values) if (o is GameObject g) Engine.DestroyNow(g); else if (o != null) o.destroyed = true;
            loaded.Clear();
            entries = null;
        }
    }
}
