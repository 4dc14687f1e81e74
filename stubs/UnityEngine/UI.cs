// Stand-in for Unity's UI (UnityEngine.UI, .Events, .EventSystems), scenes (.SceneManagement) and web
// requests (.Networking). UI components hold their state; no renderer draws them, so the event
// system's raycast finds nothing. Web requests go through HttpClient.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera;
        public float scaleFactor = 1f;
    }

    public sealed class CanvasGroup : Component
    {
        public float alpha = 1f;
    }
}

namespace UnityEngine.UI
{
    public sealed class CanvasScaler : Behaviour
    {
        public Vector2 referenceResolution;
    }

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public sealed class Image : Graphic
    {
        public Sprite sprite;
    }

    public sealed class Slider : Behaviour
    {
        [Serializable]
        public sealed class SliderEvent : UnityEvent<float> { }

        [SerializeField] private float m_Value;
        public SliderEvent onValueChanged = new SliderEvent();

        /// <summary>Setting a new value invokes <see cref="onValueChanged"/>.</summary>
        public float value
        {
            get => m_Value;
            set
            {
                // The new value is stored as given with no clamping, unlike Unity's Slider, which
                // clamps to its minimum and maximum (0 to 1 by default) before this comparison.
                if (m_Value == value) return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        [NonSerialized] private List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (var listener in listeners.ToArray()) listener();
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        [NonSerialized] private List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg0)
        {
            foreach (var listener in listeners.ToArray()) listener(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current => Engine.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<EventSystem>()).FirstOrDefault(e => e != null && e.enabled);

        /// <summary>Nothing is drawn here, so no UI element is ever hit.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) => raycastResults.Clear();
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerClickHandler> pointerClickHandler => (handler, data) => handler.OnPointerClick((PointerEventData)data);

        /// <summary>Sends the event to every handler on the object whose behaviour is active and enabled.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            var handlers = target.components.Where(c => !(c is Behaviour b) || b.isActiveAndEnabled).OfType<T>().ToArray();
            // An exception thrown by a handler passes to the caller here, whereas Unity's
            // ExecuteEvents catches it, logs it and goes on.
            foreach (var handler in handlers) functor(handler, eventData);
            return handlers.Length > 0;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public struct Scene
    {
        internal readonly SceneData data;
        internal Scene(SceneData data) { this.data = data; }

        public string name => data?.name;
        public string path => data?.name;
        public GameObject[] GetRootGameObjects() => data.roots.ToArray();
    }

    /// <summary>Scenes are built by the builders registered with <see cref="Engine.RegisterScene"/>; a path is the scene's name.</summary>
    public static class SceneManager
    {
        /// <summary>Every scene is loaded beside the others, as with <see cref="LoadSceneMode.Additive"/>, which is all the project asks for.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            Engine.LoadScene(sceneName);
            return new AsyncOperation();
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            Engine.UnloadScene(Engine.FindScene(sceneName));
            return new AsyncOperation();
        }

        public static Scene GetSceneByPath(string scenePath) => new Scene(Engine.FindScene(scenePath));

        public static bool SetActiveScene(Scene scene)
        {
            if (scene.data == null) return false;
            Engine.activeScene = scene.data;
            return true;
        }
    }
}

namespace UnityEngine.Networking
{
    public class UploadHandler
    {
        internal byte[] data;
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler
    {
        public byte[] data { get; private set; }
        public string text => data == null ? null : Encoding.UTF8.GetString(data);

        internal virtual void Receive(byte[] bytes) => data = bytes;
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; private set; }

        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            var info = SixLabors.ImageSharp.Image.Identify(bytes);
            // Only the image size is read and the pixels stay blank, while Unity decodes the image
            // data into the texture.
            texture = info == null ? null : new Texture2D(info.Width, info.Height);
        }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;
        public override bool isDone => task.IsCompleted;
    }

    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public string url { get; }
        public string method { get; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public void SetRequestHeader(string name, string value) => headers[name] = value;

        public UnityWebRequestAsyncOperation SendWebRequest() => new UnityWebRequestAsyncOperation { task = Send() };

        private async Task Send()
        {
            var request = new HttpRequestMessage(new HttpMethod(method), url);
            if (uploadHandler != null) request.Content = new ByteArrayContent(uploadHandler.data);
            foreach (var header in headers)
            {
                if (request.Content != null && header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                else request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            try
            {
                using var response = await client.SendAsync(request).ConfigureAwait(false);
                isHttpError = (int)response.StatusCode >= 400;
                var bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                // On an HTTP error status the body is dropped, unlike Unity, where the download
                // handler still receives the error body.
                if (!isHttpError) downloadHandler?.Receive(bytes);
            }
            catch (HttpRequestException)
            {
                isNetworkError = true;
            }
        }

        public void Dispose() { }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerTexture() };
    }
}
