// Stand-in for Unity's renderer and sound devices, plain: cameras convert coordinates (orthographic),
// renderers, materials and particles hold their state, textures are blank pixels that encode to PNG
// or JPG through ImageSharp, and an AudioSource plays its clip for the clip's length.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => Engine.AllObjects().Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var c = transform.position;
            // Always maps as an orthographic camera centred on the transform position and ignores
            // its rotation, whereas Unity's camera also handles perspective projection and
            // rotation.
            return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out var id)) ids[name] = id = ids.Count + 1;
            return id;
        }

        /// <summary>
        /// Returns a new shader for any name, unlike Unity, which gives null when no shader of that
        /// name is found.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        private readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        private readonly Dictionary<int, Vector4> vectors = new Dictionary<int, Vector4>();

        public Material(Shader shader) { name = shader.name; }

        public float GetFloat(int id) => floats.TryGetValue(id, out var v) ? v : 0f;
        public void SetFloat(int id, float value) => floats[id] = value;
        public Vector4 GetVector(int id) => vectors.TryGetValue(id, out var v) ? v : default;
        public void SetVector(int id, Vector4 value) => vectors[id] = value;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public enum TextureFormat
    {
        RGBA32 = 4,
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = true)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Reads from the active render texture or the screen; nothing is drawn here, so the pixels stay blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Apply() { }

        public byte[] EncodeToPNG() => Encode(false);

        public byte[] EncodeToJPG() => Encode(true);

        private byte[] Encode(bool jpg)
        {
            using var image = new Image<Rgba32>(width, height);
            using var stream = new MemoryStream();
            if (jpg) image.SaveAsJpeg(stream);
            else image.SaveAsPng(stream);
            return stream.ToArray();
        }
    }

    public sealed class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class Graphics
    {
        /// <summary>Copies a texture into a render texture; with blank pixels there is nothing to move.</summary>
        public static void Blit(Texture source, RenderTexture dest) { }
    }

    public sealed class Sprite : Object
    {
        /// <summary>
        /// Ignores texture, rect and pivot, so the sprite keeps none of them, unlike Unity's
        /// sprite, which holds its texture and rect.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
    }

    public sealed class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class ParticleSystem : Component
    {
        [NonSerialized] private bool playing;

        public bool isPlaying => playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool mute;
        [NonSerialized] private float startTime = -1f;

        /// <summary>True from Play until Stop, or until the clip's length has passed when not looping.</summary>
        public bool isPlaying => startTime >= 0 && clip != null && (loop || Time.unscaledTime - startTime < clip.length);

        public void Play() => startTime = Time.unscaledTime;
        public void Stop() => startTime = -1f;
    }

    /// <summary>Only on the Android platform; the one plug-in here is the gallery saver.</summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            if (Application.platform != RuntimePlatform.Android) throw new InvalidOperationException("AndroidJavaObject is only available on the Android platform.");
            this.className = className;
        }

        /// <summary>
        /// Gives a new object named after the field instead of reading a Java static field as Unity
        /// does; through this stub's constructor it also throws when not on Android.
        /// </summary>
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);

        /// <summary>addImageToGallery(context, path) copies the file into Gallery under the data folder and answers 1 (saved).</summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (methodName != "addImageToGallery") throw new MissingMethodException(className, methodName);
            var path = (string)args[1];
            var gallery = Path.Combine(Application.persistentDataPath, "Gallery");
            Directory.CreateDirectory(gallery);
            File.Copy(path, Path.Combine(gallery, Path.GetFileName(path)), true);
            return (T)(object)1;
        }

        public void Dispose() { }
    }

    public sealed class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Uses System.Text.Json, which also fills public properties but not private fields marked
        /// SerializeField, whereas Unity's JsonUtility does the reverse.
        /// </summary>
        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
    }
}
