// Stands in for the engine's assets and asset bundles, headless.
//
// An asset bundle file is a plain zip archive; each entry is one asset, named by its file name without
// the extension, typed by the extension:
//   .txt .bytes .json .xml .csv .lua .md   -> TextAsset (the entry's bytes)
//   .png .jpg .jpeg .tga                   -> Texture2D and Sprite (blank placeholders of that name)
//   .wav .mp3 .ogg                         -> AudioClip (a placeholder)
//   .mat                                   -> Material
//   .prefab                                -> GameObject: an empty UI object (RectTransform) of that name
//   .asset                                 -> an instance of the ScriptableObject type asked for, given
//                                             the entry's bytes (Spine's SkeletonDataAsset: skeleton JSON)
//   .unity                                 -> a scene: the bundle reports isStreamedSceneAssetBundle
// Scenes themselves are not stored: SceneManager loads an empty scene of the given name.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        // Given the bytes of its bundle entry when loaded from an asset bundle (see the top of this file).
        internal virtual void ReadAsset(byte[] data) { }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] data) { this.data = data; }
        public string text { get { return Decode(data); } }
        // UTF-8 text, without the byte order mark it may start with (WWW.text reads the same way).
        internal static string Decode(byte[] data)
        {
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }
    }

    public enum TextureFormat { RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Object
    {
        readonly Color[] pixels;
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[Math.Max(0, width * height)];
        }
        public int width { get; }
        public int height { get; }
        // Coordinates outside the texture clamp to the edge.
        public Color GetPixel(int x, int y) { return pixels.Length == 0 ? default(Color) : pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color; }
        public void Apply() { }
    }

    public sealed class Sprite : Object { }

    public sealed class AudioClip : Object { }

    public sealed class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Material : Object
    {
        public Material(Shader shader) { }
        public Material(Material source) { color = source.color; mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; }
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = new Vector2(1f, 1f);
    }
    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
    }

    public static class Resources
    {
        // The next LoadAsset of it reads it from its bundle again.
        public static void UnloadAsset(Object assetToUnload) { AssetBundle.Forget(assetToUnload); }
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Finish();
            return op;
        }
    }

    public class AssetBundle : Object
    {
        static readonly Dictionary<string, AssetBundle> loaded = new Dictionary<string, AssetBundle>();
        readonly string path;
        readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        AssetBundle(string path)
        {
            this.path = path;
            name = Path.GetFileName(path);
            using (ZipArchive zip = ZipFile.OpenRead(path))
                foreach (ZipArchiveEntry e in zip.Entries)
                {
                    if (e.FullName.EndsWith("/")) continue;
                    using (var ms = new MemoryStream())
                    {
                        using (Stream s = e.Open()) s.CopyTo(ms);
                        entries[e.FullName] = ms.ToArray();
                    }
                }
        }

        public bool isStreamedSceneAssetBundle
        {
            get
            {
                foreach (string key in entries.Keys)
                    if (key.EndsWith(".unity", StringComparison.OrdinalIgnoreCase)) return true;
                return false;
            }
        }

        // A missing file, or a bundle already loaded and not unloaded, logs an error and gives null.
        public static AssetBundle LoadFromFile(string path)
        {
            string full = Path.GetFullPath(path);
            if (loaded.ContainsKey(full))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            if (!File.Exists(full))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            AssetBundle ab;
            try { ab = new AssetBundle(full); }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to read data for the AssetBundle '" + path + "'.");
                return null;
            }
            loaded[full] = ab;
            return ab;
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var req = new AssetBundleCreateRequest { bundle = LoadFromFile(path) };
            HeadlessLoop.Post(req.Finish);
            return req;
        }

        public T LoadAsset<T>(string assetName) where T : Object { return (T)LoadAsset(assetName, typeof(T)); }
        public Object LoadAsset(string assetName, Type type)
        {
            foreach (string key in entries.Keys)
                if (string.Equals(key, assetName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.GetFileNameWithoutExtension(key), assetName, StringComparison.OrdinalIgnoreCase))
                {
                    Object o = Asset(key, type);
                    if (o != null) return o;
                }
            return null;
        }
        public T[] LoadAllAssets<T>() where T : Object
        {
            var list = new List<T>();
            foreach (string key in new List<string>(entries.Keys))
                if (Asset(key, typeof(T)) is T t) list.Add(t);
            return list.ToArray();
        }
        public AssetBundleRequest LoadAllAssetsAsync<T>() where T : Object
        {
            var req = new AssetBundleRequest { allAssets = LoadAllAssets<T>() };
            HeadlessLoop.Post(req.Finish);
            return req;
        }

        // unloadAllLoadedObjects: the assets taken from this bundle are destroyed too.
        public void Unload(bool unloadAllLoadedObjects)
        {
            loaded.Remove(path);
            if (unloadAllLoadedObjects)
                foreach (Object o in cache.Values) o.DestroyNow();
            cache.Clear();
        }

        internal static void Forget(Object asset)
        {
            foreach (AssetBundle ab in loaded.Values)
                foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(ab.cache))
                    if (ReferenceEquals(pair.Value, asset)) ab.cache.Remove(pair.Key);
        }

        // The asset an entry holds, as the type asked for (null when the entry is not of that type).
        Object Asset(string key, Type type)
        {
            string cacheKey = key + "|" + type.FullName;
            if (cache.TryGetValue(cacheKey, out Object hit)) return hit;
            string ext = Path.GetExtension(key).ToLowerInvariant();
            string assetName = Path.GetFileNameWithoutExtension(key);
            Object made = null;
            switch (ext)
            {
                case ".txt": case ".bytes": case ".json": case ".xml": case ".csv": case ".lua": case ".md":
                    if (type.IsAssignableFrom(typeof(TextAsset))) made = new TextAsset(entries[key]);
                    break;
                case ".png": case ".jpg": case ".jpeg": case ".tga":
                    if (type == typeof(Sprite)) made = new Sprite();
                    else if (type.IsAssignableFrom(typeof(Texture2D))) made = new Texture2D(0, 0, TextureFormat.RGBA32, false);
                    break;
                case ".wav": case ".mp3": case ".ogg":
                    if (type.IsAssignableFrom(typeof(AudioClip))) made = new AudioClip();
                    break;
                case ".mat":
                    if (type.IsAssignableFrom(typeof(Material))) made = new Material((Shader)null);
                    break;
                case ".prefab":
                    if (type.IsAssignableFrom(typeof(GameObject))) made = NewPrefab(assetName);
                    break;
                case ".asset":
                    if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
                    {
                        var so = (ScriptableObject)Activator.CreateInstance(type);
                        so.ReadAsset(entries[key]);
                        made = so;
                    }
                    break;
            }
            if (made == null) return null;
            made.name = assetName;
            cache[cacheKey] = made;
            return made;
        }
        // A prefab lives outside every scene: Find and FindObjectsOfType do not see it.
        static GameObject NewPrefab(string prefabName)
        {
            var go = new GameObject(prefabName, true);
            go.sceneData = null;
            GameObject.live.Remove(go);
            return go;
        }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle bundle;
        public AssetBundle assetBundle { get { return bundle; } }
    }
    public sealed class AssetBundleRequest : AsyncOperation
    {
        public Object[] allAssets { get; internal set; }
    }
}
