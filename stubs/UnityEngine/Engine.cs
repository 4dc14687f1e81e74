// Stand-in for the Unity engine's runtime: the frame loop, callbacks found by name, coroutines,
// Instantiate, Destroy, scenes built from registered builders and Resources over registered assets.
// The host and the tests drive it through this class; it is not a Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        public string name;
        public readonly List<GameObject> roots = new List<GameObject>();
    }

    public static class Engine
    {
        /// <summary>Game time of one frame.</summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>Every exception a callback or a coroutine step threw, in order.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static readonly List<SceneData> scenes = new List<SceneData>();
        internal static SceneData activeScene;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Touch> touches = new List<Touch>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        private static SceneData buildingScene;
        private static int deferAwake;

        #region Driver
        /// <summary>Clears all engine state and starts again with one empty scene and the saved prefs of the folder.</summary>
        public static void Reset(string dataPath, int screenWidth = 1080, int screenHeight = 1920, SystemLanguage language = SystemLanguage.English, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
        {
            foreach (var scene in scenes.ToArray()) UnloadScene(scene);
            scenes.Clear();
            behaviours.Clear();
            touches.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            sceneBuilders.Clear();
            resources.Clear();
            Errors.Clear();
            buildingScene = null;
            deferAwake = 0;
            activeScene = new SceneData { name = "Untitled" };
            scenes.Add(activeScene);
            DG.Tweening.DOTween.Clear();
            Physics2D.Reset();
            Time.Reset();
            Screen.width = screenWidth;
            Screen.height = screenHeight;
            Screen.orientation = screenWidth > screenHeight ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
            Application.systemLanguage = language;
            Application.platform = platform;
            Application.persistentDataPath = dataPath;
            Directory.CreateDirectory(dataPath);
            PlayerPrefs.Load();
        }

        public static void RegisterScene(string name, Action build) => sceneBuilders[name] = build;

        public static void RegisterResource(string path, Object asset) => resources[path] = asset;

        /// <summary>Creates the root of a prefab: kept out of every scene, its components get no callbacks.</summary>
        public static GameObject CreatePrefab(string name)
        {
            var go = new GameObject(name);
            RemoveRoot(go);
            go.isPrefab = true;
            return go;
        }

        /// <summary>The touches that <see cref="Input"/> reports this frame.</summary>
        public static List<Touch> Touches => touches;

        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Frame();
        }

        /// <summary>Runs frames until the condition holds; false if it did not within the time.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds = 30f)
        {
            for (int i = 0, n = (int)(maxSeconds / FrameTime); i < n; i++)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        /// <summary>One frame: physics, Start, Update, tweens, coroutines, Start, LateUpdate, end of frame, destroys.</summary>
        public static void Frame()
        {
            // Each frame here advances game time by exactly FrameTime and steps physics once by
            // it, where Unity's frame time varies and physics runs on a fixed timestep, zero or
            // more times a frame.
            Time.Advance(FrameTime);
            Physics2D.Step(Time.deltaTime);
            StartPending();
            ForEachStarted("Update");
            DG.Tweening.DOTween.Tick(Time.deltaTime);
            foreach (var c in coroutines.ToArray()) Resume(c, false);
            StartPending();
            ForEachStarted("LateUpdate");
            foreach (var b in behaviours.Where(b => b.awoken && b.isActiveAndEnabled && b.GetComponent<Camera>() != null).ToArray())
            {
                // Behaviours on a camera get OnRenderImage with a new screen-sized RenderTexture
                // rather than the camera's rendered image, and a null destination.
                Invoke(b, "OnRenderImage", new RenderTexture(Screen.width, Screen.height, 24), null);
            }
            foreach (var c in coroutines.ToArray()) Resume(c, true);
            // Destroys run after LateUpdate, rendering and end-of-frame coroutines here, whereas
            // Unity destroys after the current Update loop but before rendering; objects queued by
            // an OnDestroy during this loop are handled in a further pass.
            while (destroyQueue.Count > 0)
            {
                var batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in batch) DestroyNow(o);
            }
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>Start for the behaviours awoken since the last call, so that they get it before their first Update or LateUpdate.</summary>
        private static void StartPending()
        {
            foreach (var b in behaviours.ToArray())
            {
                if (b.awoken && !b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    if (Invoke(b, "Start") is IEnumerator routine) StartCoroutine(b, routine);
                }
            }
        }

        private static void ForEachStarted(string method)
        {
            foreach (var b in behaviours.ToArray())
            {
                if (b.started && b.isActiveAndEnabled) Invoke(b, method);
            }
        }
        #endregion

        #region Callbacks
        /// <summary>Calls the named method if the object's class declares one, as Unity does; exceptions are logged.</summary>
        internal static object Invoke(object target, string name, params object[] args)
        {
            var method = FindMethod(target.GetType(), name, args.Length);
            if (method == null) return null;
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        private static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            if (methodCache.TryGetValue((type, name), out var cached)) return cached;
            MethodInfo found = null;
            for (var t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
            }
            return methodCache[(type, name)] = found;
        }

        internal static void LogException(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        internal static void Added(Component component)
        {
            if (!(component is MonoBehaviour mb)) return;
            behaviours.Add(mb);
            if (deferAwake == 0 && component.gameObject.activeInHierarchy && !component.gameObject.InPrefab) Awake(mb);
        }

        private static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Invoke(mb, "Awake");
        }

        /// <summary>Calls Awake on every component of the active part of the hierarchy that has not had it.</summary>
        internal static void AwakeHierarchy(GameObject go)
        {
            if (deferAwake > 0 || go.InPrefab || !go.activeInHierarchy) return;
            foreach (var c in go.components.OfType<MonoBehaviour>().Where(c => !c.awoken && !c.destroyed).ToArray()) Awake(c);
            foreach (var child in go.transform.children.ToArray()) AwakeHierarchy(child.gameObject);
        }

        internal static void Deactivated(GameObject go)
        {
            foreach (var g in Walk(go)) foreach (var mb in g.components.OfType<MonoBehaviour>()) StopCoroutines(mb, c => true);
        }
        #endregion

        #region Hierarchy
        internal static void AddRoot(GameObject go, SceneData scene = null)
        {
            go.sceneData = scene ?? buildingScene ?? activeScene;
            go.sceneData.roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            go.sceneData?.roots.Remove(go);
            go.sceneData = null;
        }

        internal static IEnumerable<GameObject> Walk(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToArray())
                foreach (var g in Walk(child.gameObject)) yield return g;
        }

        /// <summary>Every object of every loaded scene, scene by scene, depth first in creation order.</summary>
        public static IEnumerable<GameObject> AllObjects() => scenes.ToArray().SelectMany(s => s.roots.ToArray()).SelectMany(Walk);

        internal static void Destroy(Object obj)
        {
            if (!(obj is null) && !obj.destroyed && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.Skip(1).ToArray()) DestroyNow(c);
                if (go.transform.parentValue is null) RemoveRoot(go);
                else go.transform.parentValue.children.Remove(go.transform);
                go.transform.destroyed = true;
            }
            else if (obj is Component component)
            {
                // Destroying a Transform on its own is silently ignored here and the Transform is
                // not marked destroyed, where Unity refuses it with an error.
                if (component is Transform) return;
                if (component is MonoBehaviour mb)
                {
                    StopCoroutines(mb, c => true);
                    if (mb.awoken) Invoke(mb, "OnDestroy");
                    behaviours.Remove(mb);
                }
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }
        #endregion

        #region Instantiate
        internal static T Instantiate<T>(T original, Transform parent, bool place, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            deferAwake++;
            try
            {
                var copy = CloneTree(source, map);
                copy.name = source.name + "(Clone)";
                if (parent is null) AddRoot(copy);
                else
                {
                    copy.transform.parentValue = parent;
                    parent.children.Add(copy.transform);
                }
                if (place)
                {
                    copy.transform.position = position;
                    copy.transform.rotation = rotation;
                }
                foreach (var pair in map.ToArray())
                {
                    if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
                }
                foreach (var mb in map.Values.OfType<MonoBehaviour>()) behaviours.Add(mb);
            }
            finally
            {
                deferAwake--;
            }
            var result = (GameObject)map[source];
            AwakeHierarchy(result);
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform)
            {
                tag = source.tag,
                layer = source.layer,
                activeSelfValue = source.activeSelfValue,
            };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObjectValue = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentValue = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>Copies the serialized fields (public or [SerializeField]), pointing references into the copied tree at the copies.</summary>
        private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (var t = source.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !IsSerializable(f.FieldType)) continue;
                    f.SetValue(target, CopyValue(f.GetValue(source), map));
                }
            }
        }

        private static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Nested collections such as int[][] or List<int[]> count as serializable here, where
            // Unity skips them.
            if (t.IsArray) return IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !t.IsAbstract;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case Array array:
                    var newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(CopyValue(array.GetValue(i), map), i);
                    return newArray;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) newList.Add(CopyValue(item, map));
                    return newList;
            }
            if (value.GetType().IsValueType || value is string) return value;
            var copy = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, copy, map);
            return copy;
        }
        #endregion

        #region Scenes
        internal static SceneData LoadScene(string name)
        {
            if (!sceneBuilders.TryGetValue(name, out var build)) throw new ArgumentException($"Scene '{name}' couldn't be loaded: no builder is registered under that name.");
            var scene = new SceneData { name = name };
            scenes.Add(scene);
            var previous = buildingScene;
            buildingScene = scene;
            deferAwake++;
            try
            {
                build();
            }
            finally
            {
                deferAwake--;
                buildingScene = previous;
            }
            foreach (var root in scene.roots.ToArray()) AwakeHierarchy(root);
            return scene;
        }

        internal static void UnloadScene(SceneData scene)
        {
            if (scene == null || !scenes.Contains(scene)) return;
            foreach (var root in scene.roots.ToArray()) DestroyNow(root);
            scenes.Remove(scene);
            if (activeScene == scene) activeScene = scenes.FirstOrDefault();
        }

        internal static SceneData FindScene(string nameOrPath) => scenes.LastOrDefault(s => s.name == nameOrPath);
        #endregion

        #region Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutine.stack.Push(routine);
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner && match(c)) c.done = true;
        }

        private static void Resume(Coroutine c, bool endOfFrame)
        {
            if (c.done) return;
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
            {
                c.done = true;
                return;
            }
            bool ready;
            switch (c.wait)
            {
                case WaitForEndOfFrame _: ready = endOfFrame; break;
                case WaitForSeconds w: ready = !endOfFrame && Time.time >= c.resumeTime; break;
                case AsyncOperation op: ready = !endOfFrame && op.isDone; break;
                case Coroutine other: ready = !endOfFrame && other.done; break;
                // Any other yielded value, null or a yield instruction this stub does not handle,
                // resumes on the next frame's pass.
                default: ready = !endOfFrame && Time.frameCount > c.waitFrame; break;
            }
            if (ready) Advance(c);
        }

        /// <summary>Runs the coroutine until it waits on something or ends. Nested enumerators run in the same step.</summary>
        private static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    c.done = true;
                    return;
                }
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                var current = top.Current;
                c.wait = current;
                c.waitFrame = Time.frameCount;
                switch (current)
                {
                    case IEnumerator nested:
                        c.stack.Push(nested);
                        continue;
                    case WaitForSeconds w:
                        c.resumeTime = Time.time + w.seconds;
                        return;
                    case AsyncOperation op when op.isDone:
                        continue;
                    case Coroutine other when other.done:
                        continue;
                    default:
                        return;
                }
            }
        }
        #endregion
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int waitFrame;
        internal float resumeTime;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Always true here, so yielding any AsyncOperation continues at once; in Unity it stays
        /// false until the operation has finished.
        /// </summary>
        public virtual bool isDone => true;
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    /// <summary>Assets are the ones registered with <see cref="Engine.RegisterResource"/> under their paths.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
            => Engine.resources.TryGetValue(path, out var asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;

        /// <summary>Every asset of the type in the folder and its subfolders, in registration order.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var folder = path.TrimEnd('/') + "/";
            return Engine.resources.Where(r => r.Key.StartsWith(folder) && systemTypeInstance.IsInstanceOfType(r.Value)).Select(r => r.Value).ToArray();
        }

        /// <summary>
        /// Loads synchronously: the request is done and its asset set when it is returned, where
        /// Unity's load may take several frames.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type) => new ResourceRequest { asset = Load(path, type) };

        /// <summary>Registered assets stay in memory; there is nothing to free.</summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }
}
