/*
 * Checks the framework core from the Wellano namespace on the simulated engine: the semi-singleton
 * lifecycle and its state requests, add-ons, pausable coroutines, object pools, resource and web
 * loaders, and screenshots with saving. Probe, OtherProbe, ProbeBehaviour and ProbeState form a
 * small semi-singleton whose hooks all write to one shared log, so a test can read back which
 * lifecycle steps and which state enters and exits ran. Each test first calls StartCore from
 * EngineTest, then advances simulated time with Engine.Frame, Run or RunUntil and asserts on the
 * state reached at that point. The web test also runs a local HttpListener on a worker thread and
 * polls it with RunUntilReal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using Wellano;
using Wellano.Xeno.Screenshot;
using Xunit;

namespace Braver.Tests
{
    /// <summary>
    /// Shared by Probe and OtherProbe, so the test can ask Core.Get&lt;IProbe&gt;() which of two
    /// registered domains answers the interface.
    /// </summary>
    public interface IProbe : ISemiSingletonPass { }

    /// <summary>
    /// Holds the log that ProbeBehaviour and ProbeState append to; tests compare it as a sequence,
    /// so entry order matters.
    /// </summary>
    public class Probe : SemiSingletonDomain<ProbeBehaviour>, IProbe
    {
        public readonly List<string> log = new List<string>();

        public Probe(ISemiSingletonBehaviour behaviour) : base(behaviour) { }
    }

    /// <summary>A second domain listing the same key as Probe.</summary>
    public class OtherProbe : SemiSingletonDomain<ProbeBehaviour>, IProbe
    {
        /// <summary>
        /// Built in the test on a behaviour that already owns a Probe and then removed by type, to
        /// show that removing it leaves the Probe answering IProbe.
        /// </summary>
        public OtherProbe(ISemiSingletonBehaviour behaviour) : base(behaviour) { }
    }

    /// <summary>
    /// Each hook leaves a trace: Awake requests the boot state, warm-up logs and then waits 0.5 s,
    /// Start requests the run state, and destroy logs, so the log and CurrentBehaviourState show
    /// when each hook ran.
    /// </summary>
    public class ProbeBehaviour : SemiSingletonBehaviour<ProbeBehaviour, Probe>
    {
        /// <summary>
        /// Exposes the protected domain so tests can reach the same Probe the core registered.
        /// </summary>
        public Probe Domain => domain;

        protected override Probe GenerateDomain() => new Probe(this);

        protected override void AwakeSemiSingleton() => domain.RequestNextState(() => new ProbeState("boot"));

        protected override IEnumerator WarmUpSemiSingleton()
        {
            domain.log.Add("warm up");
            // This wait keeps the behaviour in WarmUp: the test's 0.1 s run ends inside it, and
            // IsReady holds only once it has passed.
            yield return new WaitForSeconds(0.5f);
        }

        protected override void StartSemiSingleton() => domain.RequestNextState(() => new ProbeState("run"));

        protected override void OnDestroySemiSingleton() => domain.log.Add("destroy");
    }

    /// <summary>
    /// Logs its name on enter and on exit, so a transition shows up as an exit of the old state
    /// followed by an enter of the new one.
    /// </summary>
    public class ProbeState : UnitState<Probe>
    {
        private readonly string name;

        public ProbeState(string name) { this.name = name; }

        public override void Enter() => domain.log.Add("enter " + name);

        public override void Exit() => domain.log.Add("exit " + name);
    }

    public class Payload
    {
        public string name;
        public int count;
    }

    /// <summary>The framework's core on the engine stand-in.</summary>
    public class CoreTests : EngineTest
    {
        [Fact]
        public void SemiSingletonGoesThroughItsStatesAndRejectsTwoRequestsInOneFrame()
        {
            StartCore();
            // AddComponent alone already moves the behaviour to Awake and registers its domain,
            // before any frame has run.
            var behaviour = new GameObject("Probe").AddComponent<ProbeBehaviour>();
            Assert.Equal(BehaviourState.Awake, behaviour.CurrentBehaviourState);
            Assert.Same(behaviour.Domain, Core.Get<Probe>());
            // The second domain is registered for the same behaviour and then removed by type;
            // Core.Get<IProbe>() must still return the Probe afterwards.
            new OtherProbe(behaviour);
            SingletonBehaviour<CoreBehaviour>.I.RemoveDomain<OtherProbe>();
            Assert.Same(behaviour.Domain, Core.Get<IProbe>());

            Engine.Run(0.1f);
            Assert.Equal(BehaviourState.WarmUp, behaviour.CurrentBehaviourState);
            // The log is sorted because only which two entries exist is checked here, not their
            // order.
            Assert.Equal(new[] { "enter boot", "warm up" }, behaviour.Domain.log.OrderBy(entry => entry));

            Assert.True(Engine.RunUntil(() => behaviour.IsReady(), 1f));
            // Readiness alone is not enough: one more frame is needed before the run state
            // replaces boot, which adds exit boot and then enter run after the first two entries.
            Engine.Frame();
            Assert.Equal(new[] { "exit boot", "enter run" }, behaviour.Domain.log.Skip(2));

            behaviour.Domain.RequestNextState(() => new ProbeState("a"));
            // Only one state request is allowed per frame; a second one before the next frame
            // throws.
            Assert.Throws<InvalidOperationException>(() => behaviour.Domain.RequestNextState(() => new ProbeState("b")));

            UnityEngine.Object.Destroy(behaviour.gameObject);
            // The destroy takes effect on the next frame; the domain is then unregistered but
            // still reachable through the behaviour, so its log can be read.
            Engine.Frame();
            Assert.Null(Core.Get<Probe>());
            Assert.Contains("destroy", behaviour.Domain.log);
        }

        [Fact]
        public void AddOnsAreRegisteredOnceAndMissingOnesAreErrors()
        {
            StartCore();
            // Counts factory calls to show that a duplicate AddAO throws before it calls its
            // factory.
            int created = 0;
            Core.AddAO(() => { created++; return new TextMill(); });
            Assert.Throws<InvalidOperationException>(() => Core.AddAO(() => { created++; return new TextMill(); }));
            Assert.Equal(1, created);
            Assert.True(Core.HasAO<TextMill>());
            // The two missing add-on cases throw different types: GetAO an
            // InvalidOperationException, RemoveAO a KeyNotFoundException.
            Assert.Throws<InvalidOperationException>(() => Core.GetAO<StageManagement>());
            Assert.Throws<KeyNotFoundException>(() => Core.RemoveAO<StageManagement>());
            Assert.True(Core.RemoveAO<TextMill>());
            Assert.False(Core.HasAO<TextMill>());
        }

        [Fact]
        public void CoroutineExPausesResumesAndStops()
        {
            StartCore();
            int steps = 0;
            // StartCoroutine runs the first step at once, so steps is 1 before any frame, and a
            // second Start on the same coroutine throws.
            var coroutine = Core.StartCoroutine(() => Count());
            IEnumerator Count()
            {
                while (true)
                {
                    steps++;
                    yield return null;
                }
            }

            Assert.Equal(1, steps);
            Assert.Throws<InvalidOperationException>(() => coroutine.Start());
            Engine.Run(0.05f);
            // Three more frames fit into 0.05 s, one step each, so 1 becomes 4.
            Assert.Equal(4, steps);

            coroutine.Pause();
            Assert.Equal(CoroutineState.Pause, coroutine.GetState());
            Engine.Run(0.1f);
            // While paused no step runs, however long the engine advances.
            Assert.Equal(4, steps);

            coroutine.Unpause();
            Engine.Run(0.05f);
            // After unpausing, the same 0.05 s adds three steps again, from 4 to 7; after Stop the
            // state is None and the count stays at 7.
            Assert.Equal(7, steps);

            coroutine.Stop();
            Assert.Equal(CoroutineState.None, coroutine.GetState());
            Engine.Run(0.1f);
            Assert.Equal(7, steps);
        }

        [Fact]
        public void ObjectPoolChecksOutReturnsAndGrowsOnlyWhenAsked()
        {
            StartCore();
            var template = new GameObject("Enemy");
            template.transform.localPosition = new Vector3(1, 2, 0);
            var parent = new GameObject("Parent").transform;
            parent.localPosition = new Vector3(10, 0, 0);
            // Capacity 2 with no growth: a third CheckOut returns null instead of creating an
            // object.
            var pool = Core.CreateObjectPool(template, 2, false);

            var first = pool.CheckOut(parent);
            var second = pool.CheckOut(parent);
            Assert.Null(pool.CheckOut(parent));
            Assert.True(first.activeSelf);
            Assert.Same(parent, first.transform.parent);
            // The template's local position is kept under the new parent: parent (10, 0, 0) plus
            // local (1, 2, 0) gives world (11, 2, 0).
            Assert.Equal(new Vector3(11, 2, 0), first.transform.position);
            Assert.Equal(0, pool.AvailableObjectCount());

            pool.Return(first);
            // Returning the same object twice counts it once, so one object is available, and the
            // next CheckOut hands back that same object.
            pool.Return(first);
            Assert.False(first.activeSelf);
            Assert.Equal(1, pool.AvailableObjectCount());
            Assert.Same(first, pool.CheckOut(parent));

            // With growth on, a pool that starts empty still creates an object on CheckOut; the
            // pool's root object is named after the template with Pool appended.
            var growing = Core.CreateObjectPool(template, 0, true);
            Assert.NotNull(growing.CheckOut(parent));
            Assert.Equal(1, growing.ActiveObjectCount());
            Assert.Equal("EnemyPool", GameObject.Find("EnemyPool").name);
        }

        [Fact]
        public void ResourcesLoadersLoadOneAssetOrAFolder()
        {
            StartCore();
            var hit = AudioClip.Create("Hit", 100, 1, 100, false);
            var jump = AudioClip.Create("Jump", 100, 1, 100, false);
            Engine.RegisterResource("Sounds/Hit", hit);
            Engine.RegisterResource("Sounds/Jump", jump);
            Engine.RegisterResource("Settings/Other", ScriptableObject.CreateInstance<CoreSettings>());

            var one = new ResourcesLoader<AudioClip>();
            // Load is a coroutine, so one frame is needed before the resource appears; Unload sets
            // it back to null.
            Core.StartCoroutine(() => one.Load("Sounds/Hit"));
            Engine.Frame();
            Assert.Same(hit, one.GetResource());
            one.Unload();
            Assert.Null(one.GetResource());

            var missing = new ResourcesLoader<AudioClip>();
            // This path holds a CoreSettings rather than an AudioClip, so the loader ends with no
            // resource, and the check in EngineTest's Dispose requires that no engine error was
            // logged.
            Core.StartCoroutine(() => missing.Load("Settings/Other"));
            Engine.Frame();
            Assert.Null(missing.GetResource());

            var all = new ResourcesAllLoader<AudioClip[], AudioClip>();
            Core.StartCoroutine(() => all.Load("Sounds"));
            // The array loader's result is read without advancing a frame and holds both clips,
            // Hit then Jump.
            Assert.Equal(new[] { hit, jump }, all.GetResource());
            var list = new ResourcesAllLoader<List<AudioClip>, AudioClip>();
            Core.StartCoroutine(() => list.Load("Sounds"));
            // With List<AudioClip> as the container type, the same folder yields no resource.
            Assert.Null(list.GetResource());
        }

        [Fact]
        public async Task WebLoadersGetATextureAndPostJsonToALocalServer()
        {
            StartCore();
            var png = new Texture2D(4, 3).EncodeToPNG();
            using var listener = new HttpListener();
            // Binding a TcpListener to port 0 lets the system pick a free port, which is released
            // again so that HttpListener can claim it.
            var free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var server = Task.Run(async () =>
            {
                // Serves exactly four requests, one for each load below: the image path returns
                // the PNG, a JSON POST to /echo returns its body with count 1 changed to 2, and
                // anything else gets 404 with an empty body.
                for (int i = 0; i < 4; i++)
                {
                    var context = await listener.GetContextAsync();
                    byte[] body;
                    if (context.Request.Url.AbsolutePath == "/image.png") body = png;
                    else if (context.Request.Url.AbsolutePath == "/echo" && context.Request.HttpMethod == "POST" && context.Request.ContentType == "application/json")
                    {
                        var request = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
                        // Changing the count shows that the loader parsed the server's reply
                        // rather than keeping the string it sent.
                        body = System.Text.Encoding.UTF8.GetBytes(request.Replace("\"count\":1", "\"count\":2"));
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                        body = new byte[0];
                    }
                    await context.Response.OutputStream.WriteAsync(body);
                    context.Response.Close();
                }
            });

            var texture = new TextureLoader();
            var textureDone = Core.StartCoroutine(() => texture.Load($"http://127.0.0.1:{port}/image.png"));
            // RunUntilReal is needed because the server answers on another thread in real time;
            // the decoded texture keeps the 4 by 3 size it was encoded with.
            Assert.True(RunUntilReal(() => textureDone.GetState() == CoroutineState.None || texture.GetResource() != null));
            Assert.Equal(4, texture.GetResource().width);
            Assert.Equal(3, texture.GetResource().height);

            var notFound = new TextureLoader();
            var notFoundDone = false;
            // A 404 leaves the resource null, so Then supplies a completion flag to wait on
            // instead.
            Core.StartCoroutine(() => Then(notFound.Load($"http://127.0.0.1:{port}/none.png"), () => notFoundDone = true));
            Assert.True(RunUntilReal(() => notFoundDone));
            Assert.Null(notFound.GetResource());

            var json = new NetworkPostJsonLoader<Payload>("{\"name\":\"braver\",\"count\":1}");
            Core.StartCoroutine(() => json.Load($"http://127.0.0.1:{port}/echo"));
            Assert.True(RunUntilReal(() => json.GetResource() != null));
            Assert.Equal("braver", json.GetResource().name);
            Assert.Equal(2, json.GetResource().count);

            var refused = new NetworkPostJsonLoader<Payload>("{}");
            var refusedDone = false;
            Core.StartCoroutine(() => Then(refused.Load($"http://127.0.0.1:{port}/none"), () => refusedDone = true));
            Assert.True(RunUntilReal(() => refusedDone));
            Assert.Null(refused.GetResource());
            // Waits up to five seconds for the server loop to finish its four requests; WaitAsync
            // throws a TimeoutException if it does not finish.
            await server.WaitAsync(TimeSpan.FromSeconds(5));
        }

        /// <summary>
        /// Yields the loader's enumerator and then calls the action, giving a signal once a load
        /// that leaves no resource has returned.
        /// </summary>
        private static IEnumerator Then(IEnumerator first, Action then)
        {
            yield return first;
            then();
        }

        [Fact]
        public void ScreenshotsAreCapturedFromTheScreenAndACameraAndSavedToTheGallery()
        {
            // A 1080 by 1920 Android screen; the capture sizes checked below follow from these
            // values.
            Engine.Reset(dataPath, 1080, 1920, SystemLanguage.English, RuntimePlatform.Android);
            StartCore(Startup<ScreenshotBehaviour>());
            var screenshot = Core.Get<Screenshot>();

            var screen = screenshot.Get<UCapture>().CapturePartialScreen(new Rect(0, 0, 200, 100));
            // A second capture while the partial one is pending returns null; after one frame the
            // partial texture is 200 wide and isCapture is off.
            Assert.Null(screenshot.Get<UCapture>().CaptureFullScreen());
            Engine.Frame();
            Assert.Equal(200, screen.capturedTexture.width);
            Assert.False(screenshot.isCapture);

            var camera = new GameObject("Camera").AddComponent<Camera>();
            var fromCamera = screenshot.Get<UCaptureWithCamera>().CaptureFullScreen(camera);
            // The camera capture takes the full 1920 screen height, and no ScreenshotTarget
            // remains on the camera one frame after the texture arrives.
            Assert.True(Engine.RunUntil(() => fromCamera.capturedTexture != null, 1f));
            Engine.Frame();
            Assert.Equal(1920, fromCamera.capturedTexture.height);
            Assert.Null(camera.GetComponent<ScreenshotTarget>());
            var partial = screenshot.Get<UCaptureWithCamera>().CapturePartialScreen(camera, new Rect(0, 0, 200, 100));
            Assert.True(Engine.RunUntil(() => partial.capturedTexture != null, 1f));
            Assert.Equal(100, partial.capturedTexture.height);

            // Each format is saved in turn: 0.6 s lets the save reach SAVED, the reported path is
            // the data folder written with forward slashes, and the Gallery copy starts with the
            // first byte given for that format.
            foreach (var (type, name, magic) in new[] { (ImageType.PNG, "shot.png", (byte)0x89), (ImageType.JPG, "shot.jpg", (byte)0xFF) })
            {
                Core.StartCoroutine(() => TextureWriter.Save(fromCamera.capturedTexture, "shot", type));
                Engine.Run(0.6f);
                Assert.Equal(SaveState.SAVED, TextureWriter.CurrentSaveState);
                Assert.Equal(Path.Combine(dataPath, name), TextureWriter.FilePath.Replace('/', Path.DirectorySeparatorChar));
                Assert.Equal(magic, File.ReadAllBytes(Path.Combine(dataPath, "Gallery", name))[0]);
            }

            // Off Android there is no gallery plug-in: the file alone is written.
            typeof(TextureWriter).GetField("saveToGallery", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            // With the gallery hook cleared, the state is already NOTSAVED and the file is written
            // before any frame runs, with no engine error logged.
            Core.StartCoroutine(() => TextureWriter.Save(partial.capturedTexture, "desktop", ImageType.PNG));
            Assert.Empty(Engine.Errors);
            Assert.Equal(SaveState.NOTSAVED, TextureWriter.CurrentSaveState);
            Assert.True(File.Exists(Path.Combine(dataPath, "desktop.png")));
        }
    }
}
