// Stand-in for Unity's UnityEngine.Resources and the assets it loads: TextAsset, Texture2D, Sprite, AudioClip.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        static readonly string[] s_TextExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv", ".html", ".htm", ".yaml" };

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        // Host-registered assets first, then files under Resources/ beside the program.
        public static Object Load(string path, Type systemTypeInstance)
        {
            path = Normalize(path);
            Object asset;
            if (s_Registered.TryGetValue(path, out asset) && asset)
            {
                Object hit = AsType(asset, systemTypeInstance, path);
                if ((object)hit != null)
                {
                    return hit;
                }
            }
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(full) || file.EndsWith(".meta", StringComparison.Ordinal))
                {
                    continue;
                }
                if (!s_Loaded.TryGetValue(file, out asset))
                {
                    asset = ReadFile(file);
                    if ((object)asset == null)
                    {
                        continue;
                    }
                    asset.name = Path.GetFileName(path);
                    s_Loaded[file] = asset;
                }
                Object hit = AsType(asset, systemTypeInstance, file);
                if ((object)hit != null)
                {
                    return hit;
                }
            }
            return null;
        }

        static Object AsType(Object asset, Type type, string key)
        {
            if (type.IsInstanceOfType(asset))
            {
                return asset;
            }
            if (type == typeof(Sprite) && asset is Texture2D)
            {
                // A texture imported as a sprite: one sprite over the whole texture.
                Object sprite;
                if (!s_Loaded.TryGetValue(key + "#Sprite", out sprite))
                {
                    Texture2D tex = (Texture2D)asset;
                    sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    sprite.name = asset.name;
                    s_Loaded[key + "#Sprite"] = sprite;
                }
                return sprite;
            }
            if (asset is GameObject && typeof(Component).IsAssignableFrom(type))
            {
                return ((GameObject)asset).GetComponent(type);
            }
            return null;
        }

        static Object ReadFile(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (Array.IndexOf(s_TextExtensions, ext) >= 0)
            {
                return new TextAsset(File.ReadAllBytes(file));
            }
            // Any other extension, such as .jpg, loads as nothing, so Load moves on to the next
            // file or returns null; Unity imports JPEG and other image formats as textures too.
            if (ext != ".png")
            {
                return null;
            }
            // Width and height from the IHDR chunk, big-endian at bytes 16 and 20.
            byte[] head = new byte[24];
            using (FileStream s = File.OpenRead(file))
            {
                s.ReadExactly(head, 0, 24);
            }
            return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(20)));
        }

        static string Normalize(string path)
        {
            return path.Replace('\\', '/').Trim('/');
        }

        // Host-facing: puts an asset under a path. A GameObject becomes a prefab template: it leaves the scene,
        // gets no engine calls, and Instantiate makes live copies of it.
        public static void Register(string path, Object asset)
        {
            GameObject go = asset as GameObject;
            if ((object)go != null && !go.m_IsPrefab)
            {
                go.transform.Detach();
                go.m_IsPrefab = true;
                EngineLoop.Unhook(go);
            }
            s_Registered[Normalize(path)] = asset;
        }

        // Host-facing: an empty prefab template named after the last path segment, registered at that path.
        public static GameObject NewPrefab(string path)
        {
            path = Normalize(path);
            GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            Register(path, go);
            return go;
        }

        internal static void Clear()
        {
            foreach (Object asset in s_Registered.Values)
            {
                if (asset is GameObject)
                {
                    EngineLoop.MarkDestroyed((GameObject)asset);
                }
            }
            s_Registered.Clear();
            s_Loaded.Clear();
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            m_Bytes = Encoding.UTF8.GetBytes(text ?? "");
        }

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

        // UTF-8, without a byte order mark.
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }

        public override string ToString() { return text; }
    }

    // Only the size: pixels aren't needed by the UI here.
    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; } // in pixels from the rect's corner
        public float pixelsPerUnit { get; private set; }

        Sprite()
        {
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            if (texture == null)
            {
                throw new ArgumentNullException("texture");
            }
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
        }
    }

    public class AudioClip : Object
    {
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

        AudioClip()
        {
        }

        /// <summary>
        /// The clip holds only its sizes, with no sample buffer, and the stream argument is
        /// ignored; in Unity the clip holds audio data, and stream selects streamed playback.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { m_Name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
    }
}
