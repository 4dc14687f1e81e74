/*
 * Checks the Wellano modules as the game wires them together. Most tests either build a Game and
 * wait with MainReady until the Main composition has loaded, or start the core with one module's
 * startup prefab through StartCore; they then drive the simulated engine and read the module's
 * state. Covered are composition changes behind the curtain, dialogs and the waiting overlay,
 * screen conversions and view areas across orientations, remote config, analytics, interstitial
 * and trap ads, permission and flashlight, sound, joystick gestures and button clicks. Analytics
 * results are read from the FirebaseAnalytics event list and user properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braver.Host;
using Firebase.Analytics;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Wellano;
using Wellano.Aegis;
using Wellano.Furin;
using Wellano.Gnosis;
using Wellano.Mies;
using Wellano.Xeno.Ads;
using Wellano.Xeno.Firebase;
using Wellano.Xeno.Flashlight;
using Wellano.Xeno.Permission;
using Xunit;

namespace Braver.Tests
{
    /// <summary>The framework's modules as the game joins them.</summary>
    public class ModuleTests : EngineTest
    {
        /// <summary>
        /// Can be polled before the Orchestra exists; it is true only once Main is the current
        /// composition and its loading is Ready.
        /// </summary>
        private static bool MainReady()
        {
            var orchestra = Core.Get<Orchestra>();
            return orchestra?.currentComposition?.name == "Main" && orchestra.loadingCompositionState == LoadingCompositionState.Ready;
        }

        /// <summary>
        /// The Game is built only for its effect on the engine and the core; the test keeps the
        /// Orchestra instead.
        /// </summary>
        private Orchestra StartGame()
        {
            new Game(dataPath);
            Assert.True(Engine.RunUntil(MainReady, 10f));
            return Core.Get<Orchestra>();
        }

        [Fact]
        public void OrchestraChangesCompositionBehindTheCurtain()
        {
            var orchestra = StartGame();
            var behaviour = orchestra.Behaviour;

            orchestra.Get<UConductor>().RequestChangeComposition("SelectStage");
            // A second change while one is under way throws, and the system touch blocker turns on
            // at once.
            Assert.Throws<InvalidOperationException>(() => orchestra.Get<UConductor>().RequestChangeComposition("Main"));
            Assert.True(behaviour.imageSystemTouchBlocker.enabled);
            Engine.Run(0.15f);
            Assert.True(behaviour.curtain.imageCurtain.enabled);
            // At 0.15 s the curtain is partly faded in and Main is still current, so the swap
            // happens behind the curtain.
            Assert.InRange(behaviour.curtain.imageCurtain.color.a, 0.3f, 0.7f);
            Assert.Equal("Main", orchestra.currentComposition.name);

            Assert.True(Engine.RunUntil(() => orchestra.loadingCompositionState == LoadingCompositionState.Ready, 2f));
            Assert.Equal("SelectStage", orchestra.currentComposition.name);
            Assert.Equal("Main", orchestra.previousComposition.name);
            Assert.False(behaviour.imageSystemTouchBlocker.enabled);
            Assert.False(behaviour.curtain.imageCurtain.enabled);
            // Once loading is done, Main's game content domain is gone and the stage select
            // screen's domain is registered.
            Assert.Null(Core.Get<Braver.ContentGame.ContentGame>());
            Assert.NotNull(Core.Get<Braver.ScreenSelectStage.ScreenSelectStage>());
        }

        [Fact]
        public void DialogsBlockUrgentTouchesAndWaitingForShowsItsText()
        {
            var orchestra = StartGame();
            var behaviour = orchestra.Behaviour;
            var prefab = Engine.CreatePrefab("Dialog");
            var dialog = orchestra.Get<UManageDialog>().CreateDialog(prefab);
            // A dialog is parented to the urgent layer and keeps that layer's touch blocker on
            // until CloseDialog.
            Assert.True(behaviour.imageUrgentTouchBlocker.enabled);
            Assert.Same(behaviour.transformUrgent, dialog.transform.parent);
            orchestra.Get<UManageDialog>().CloseDialog();
            Assert.False(behaviour.imageUrgentTouchBlocker.enabled);

            var canvas = behaviour.waitingFor.GetComponent<Canvas>();
            var text = behaviour.waitingFor.gameObject.GetComponentsInChildren<TMP_Text>()[0];
            Assert.False(canvas.enabled);
            behaviour.waitingFor.Enable("Loading");
            Assert.True(canvas.enabled);
            Assert.Equal("Loading", text.text);
            behaviour.waitingFor.Disable();
            Assert.False(canvas.enabled);
            // Disable clears the text as well as hiding the canvas.
            Assert.Equal("", text.text);
        }

        [Fact]
        public void ScreenConversionsAndViewAreasFollowTheOrientation()
        {
            // A tall 1080 by 2340 screen; the settings and the SystemCanvas size are changed after
            // Assets.Register and before the core starts, so startup uses them.
            Engine.Reset(dataPath, 1080, 2340);
            Assets.Register();
            var settings = Resources.Load<OrchestraSettings>(CoreDef.PATH_RESOURCES_ORCHESTRA_SETTINGS);
            settings.screenTypeOffsetsDefault.androidAllScreenDisplayPortrait = new ViewAreaOffset(100, 50, 0, 0);
            settings.screenTypeOffsetsDefault.androidAllScreenDisplayLandscape = new ViewAreaOffset(0, 0, 80, 80);
            var orchestraPrefab = Resources.Load<CoreSettings>(CoreDef.PATH_RESOURCES_WELLANO_SETTINGS).prefabStartups[0];
            ((RectTransform)orchestraPrefab.transform.Find("SystemCanvas")).sizeDelta = new Vector2(1080, 2340);
            new GameObject("Core").AddComponent<CoreBehaviour>();
            Assert.True(Engine.RunUntil(MainReady, 10f));

            var screen = Core.Get<Orchestra>().Get<UManageScreen>();
            Assert.Equal(ResolutionCategory.AllScreenDisplay_Android, screen.GetResolutionCategory());
            Assert.Equal(new Vector2(1080, 2340), screen.GetActualResolution());
            // The canvas origin is at the screen centre: the world origin maps to screen (540,
            // 1170), and the top-left screen point (0, 2340) maps to canvas (-540, 1170).
            Assert.Equal(new Vector2(540, 1170), screen.WorldToScreenPoint(Vector2.zero));
            Assert.Equal(new Vector2(-540, 1170), screen.ScreenToCanvasPoint(new Vector2(0, 2340)));
            Assert.Equal(new Vector2(0, 2340), screen.CanvasToScreenPoint(new Vector2(-540, 1170)));
            var gameCamera = Core.Get<Braver.ContentGame.ContentGame>().CameraGame;
            // The top edge of the game camera's view maps to canvas y 1170, and back again.
            Assert.Equal(new Vector2(0, 1170), screen.WorldToCanvasPoint(gameCamera, new Vector2(0, gameCamera.orthographicSize)));
            Assert.Equal(new Vector2(0, gameCamera.orthographicSize), (Vector2)gameCamera.ScreenToWorldPoint(screen.CanvasToScreenPoint(new Vector2(0, 1170))));

            var top = Core.Get<Braver.ScreenTop.ScreenTop>();
            // The values match the portrait offsets applied to a half-height of 960, since 960 -
            // 100 = 860 and -960 + 50 = -910, with the width of 540 untouched.
            Assert.Equal(860, top.ViewAreaAdjustHeight.offsetMax.y, 3);
            Assert.Equal(-910, top.ViewAreaAdjustHeight.offsetMin.y, 3);
            Assert.Equal(540, top.ViewAreaAdjustWidth.offsetMax.x, 3);

            // Turning to landscape and running one frame switches the reference resolution; now
            // the 80 offsets narrow the width, 540 - 80 = 460, and the height keeps 960.
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            Engine.Frame();
            Assert.Equal(new Vector2(1920, 1080), top.CanvasScalerRoot.referenceResolution);
            Assert.Equal(new Vector2(2340, 1080), screen.GetActualResolution());
            Assert.Equal(960, top.ViewAreaAdjustHeight.offsetMax.y, 3);
            Assert.Equal(-960, top.ViewAreaAdjustHeight.offsetMin.y, 3);
            Assert.Equal(460, top.ViewAreaAdjustWidth.offsetMax.x, 3);
            Assert.Equal(-460, top.ViewAreaAdjustWidth.offsetMin.x, 3);

            // A fresh start on a landscape screen of the same size falls into the same category.
            Engine.Reset(dataPath, 2340, 1080);
            Assets.Register();
            orchestraPrefab = Resources.Load<CoreSettings>(CoreDef.PATH_RESOURCES_WELLANO_SETTINGS).prefabStartups[0];
            ((RectTransform)orchestraPrefab.transform.Find("SystemCanvas")).sizeDelta = new Vector2(2340, 1080);
            new GameObject("Core").AddComponent<CoreBehaviour>();
            Assert.True(Engine.RunUntil(MainReady, 10f));
            Assert.Equal(ResolutionCategory.AllScreenDisplay_Android, Core.Get<Orchestra>().Get<UManageScreen>().GetResolutionCategory());
        }

        [Fact]
        public void RemoteConfigHasDefaultsAndFetches()
        {
            StartCore(Startup<RemoteConfigBehaviour>());
            var config = Core.Get<RemoteConfig>();
            var construct = config.Get<UConstruct>();
            // The int default 5 is read back as a long, like the explicit 3L.
            construct.AddDefault("interval", 3L).AddDefault("count", 5).AddDefault("title", "Braver").CompleteSetDefaults();
            var fetch = construct.RequestFetchAsync();
            // The fetch is pending at first and done after 0.2 s; a key with no default throws
            // KeyNotFoundException.
            Assert.True(fetch.keepWaiting);
            Engine.Run(0.2f);
            Assert.False(fetch.keepWaiting);
            Assert.Equal(3L, config.Get<UGetValues>().GetLongValue("interval"));
            Assert.Equal(5L, config.Get<UGetValues>().GetLongValue("count"));
            Assert.Equal("Braver", config.Get<UGetValues>().GetStringValue("title"));
            Assert.Throws<KeyNotFoundException>(() => config.Get<UGetValues>().GetStringValue("missing"));
        }

        [Fact]
        public void AnalyticsSendsEventsOnceAndOncePerPeriod()
        {
            // The logged event list is static, so it is cleared before the core starts and sends
            // its login event.
            FirebaseAnalytics.LoggedEvents.Clear();
            StartCore(Startup<AnalyticsBehaviour>());
            Assert.Equal("login", FirebaseAnalytics.LoggedEvents.Single().Name);
            Assert.Equal("English", FirebaseAnalytics.UserProperties["language"]);

            var send = Core.Get<Analytics>().Get<USendEvent>();
            send.AddParameter("item", "sword").Send("buy");
            send.SendOnce("tutorial");
            // Sending the once-only event twice logs it once, and the same holds for the
            // once-per-day event.
            send.SendOnce("tutorial");
            send.SendOncePerPeriod("daily", PeriodType.Day, 1);
            send.SendOncePerPeriod("daily", PeriodType.Day, 1);
            // The stored send time is kept under the MD5 of the event name; moving it back a day
            // lets the third daily send go through.
            PlayerPrefs.SetString(Hash.ComputeMD5("daily"), DateTime.UtcNow.AddDays(-1).ToString());
            send.SendOncePerPeriod("daily", PeriodType.Day, 1);

            Assert.Equal(new[] { "login", "buy", "tutorial", "daily", "daily" }, FirebaseAnalytics.LoggedEvents.Select(e => e.Name));
            Assert.Equal("sword", FirebaseAnalytics.LoggedEvents[1].Parameters.Single(p => p.Name == "item").Value);
            // The once-only event carries a single time parameter.
            Assert.Equal("time", FirebaseAnalytics.LoggedEvents[2].Parameters.Single().Name);
        }

        [Fact]
        public void InterstitialsShowEveryThirdTimeAndSafelyCallBackOnceClosed()
        {
            var orchestra = StartGame();
            var interstitial = Core.Get<Ads>().Get<UInterstitial>();
            var ads = Core.GetAO<AdsManagement>();
            ads.ShowInterstitial();
            // The first two calls leave the interstitial Ready; the third opens it and turns on
            // the system touch blocker.
            ads.ShowInterstitial();
            Assert.Equal(AdState.Ready, interstitial.AdStateCurrent);
            ads.ShowInterstitial();
            Assert.Equal(AdState.Opened, interstitial.AdStateCurrent);
            Assert.True(orchestra.Behaviour.imageSystemTouchBlocker.enabled);
            // The ad closes within 1.1 s and the blocker goes off.
            Engine.Run(1.1f);
            Assert.Equal(AdState.Ready, interstitial.AdStateCurrent);
            Assert.False(orchestra.Behaviour.imageSystemTouchBlocker.enabled);

            Core.AddAO(() => new SafetyInterstitial());
            bool called = false;
            // The callback waits for the ad to close: it has not run after 0.5 s, it has run by
            // 1.1 s, and the interstitial is Ready again.
            Core.GetAO<SafetyInterstitial>().Show(() => called = true);
            Engine.Run(0.5f);
            Assert.False(called);
            Engine.Run(0.6f);
            Assert.True(called);
            Assert.Equal(AdState.Ready, interstitial.AdStateCurrent);
        }

        [Fact]
        public void TrapRectangleShowsItsTrapEveryNthTime()
        {
            StartCore();
            Core.AddAO(() => new TrapRectangle());
            var trap = Core.GetAO<TrapRectangle>();
            // With 3 as the first Init value, every third Show (i = 2 and i = 5) shows the trap,
            // and IsNextTrap reports this before each call.
            trap.Init(3, 2, AdBannerPosition.Top, 2, AdBannerPosition.Bottom);
            var shown = new List<bool>();
            for (int i = 0; i < 6; i++)
            {
                Assert.Equal(i % 3 == 2, trap.IsNextTrap);
                shown.Add(trap.Show());
            }
            Assert.Equal(new[] { false, false, true, false, false, true }, shown);
            trap.Hide();
        }

        [Fact]
        public void PermissionIsGrantedAndTheFlashlightCannotBeUsed()
        {
            Assert.Equal(PermissionState.Authorized, Permission.Check(PermissionType.Camera));
            Assert.Equal(PermissionState.Authorized, Permission.Request(PermissionType.Camera));
            // Both permission calls report Authorized and Open returns without error, yet the
            // flashlight reports that it cannot be used, and both switching and its state stay
            // false.
            Permission.Open();

            StartCore(Startup<FlashlightBehaviour>());
            var flashlight = Core.Get<Flashlight>();
            Assert.False(flashlight.Get<UCanUse>().CanUse());
            Assert.False(flashlight.Get<USwitch>().Switch(true));
            Assert.False(flashlight.Get<UGetState>().GetState());
        }

        [Fact]
        public void SoundsPlayFadeOutStopAndMute()
        {
            // Each clip is 50 samples at 100 Hz, so half a second long, and is registered under
            // Sounds/ plus the enum name before the core starts.
            foreach (Sound sound in Enum.GetValues(typeof(Sound))) Engine.RegisterResource("Sounds/" + sound, AudioClip.Create(sound.ToString(), 50, 1, 100, false));
            StartCore(Startup<FurinBehaviour>());
            var furin = Core.Get<Furin>();
            var play = furin.Get<UPlay>();

            play.PlayBGM(Sound.IngameBGM);
            var fire = play.PlaySE(Sound.IngameFire, 0.5f, true);
            var tap = play.PlaySE(Sound.UIButtonYes);
            Assert.Equal(SoundState.Play, fire.State);
            Engine.Run(0.6f);
            // After 0.6 s the one-shot tap has ended while the looping fire keeps playing.
            Assert.Equal(SoundState.Stop, tap.State);
            Assert.Equal(SoundState.Play, fire.State);

            fire.Stop(0.2f);
            Assert.Equal(SoundState.FadeOut, fire.State);
            Engine.Run(0.1f);
            var fireSource = furin.audioSourceList.Single(s => s.clip.name == "IngameFire");
            // Halfway through the 0.2 s fade from 0.5, the volume lies between 0.1 and 0.4; after
            // 0.25 s in all the sound has stopped, while the BGM plays on.
            Assert.InRange(fireSource.volume, 0.1f, 0.4f);
            Engine.Run(0.15f);
            Assert.Equal(SoundState.Stop, fire.State);
            Assert.False(fireSource.isPlaying);
            Assert.True(furin.audioSourceBGM.isPlaying);

            furin.Get<UMute>().Mute(true);
            Assert.True(furin.Get<UMute>().IsMute);
            play.PlaySE(Sound.UIAppearStar);
            play.PlaySE(Sound.UIAppearComplete);
            // Sounds started while muted are muted too, and unmuting clears the mute on every
            // source.
            Assert.All(furin.audioSourceList, s => Assert.True(s.mute));
            furin.Get<UMute>().Mute(false);
            Assert.All(furin.audioSourceList, s => Assert.False(s.mute));
        }

        [Fact]
        public void JoystickDragRaisesBeginOngoingAndEnd()
        {
            StartCore(Startup<GnosisBehaviour>());
            var states = new List<(GestureState, Vector2)>();
            var subscription = Core.Get<Gnosis>().Get<USubscribeGesture>().Subscribe(GestureType.Joystick, 0, (o, e) => states.Add((e.gestureState, e.pointers[0].ScreenPosition)));
            Engine.Touches.Add(new Touch { position = new Vector2(10, 20), phase = TouchPhase.Began });
            Engine.Frame();
            Engine.Touches[0] = new Touch { position = new Vector2(30, 40), phase = TouchPhase.Moved };
            // Two frames of a held, moved touch give two Ongoing events at the same position.
            Engine.Run(2 * Engine.FrameTime);
            Engine.Touches[0] = new Touch { position = new Vector2(50, 60), phase = TouchPhase.Ended };
            Engine.Frame();
            Engine.Touches.Clear();
            // After the End, a frame with no touches adds nothing.
            Engine.Frame();
            Assert.Equal(new[] { (GestureState.Begin, new Vector2(10, 20)), (GestureState.Ongoing, new Vector2(30, 40)), (GestureState.Ongoing, new Vector2(30, 40)), (GestureState.End, new Vector2(50, 60)) }, states);

            // Disposing the subscription stops delivery, so a new touch leaves the count at 4.
            subscription.Dispose();
            Engine.Touches.Add(new Touch { position = new Vector2(10, 20), phase = TouchPhase.Began });
            Engine.Frame();
            Assert.Equal(4, states.Count);
        }

        [Fact]
        public void ButtonClicksOnlyWhileEnabledAndActive()
        {
            var button = new GameObject("Button").AddComponent<ButtonEx>();
            int clicks = 0;
            button.OnClick.AddListener(() => clicks++);
            // Only the first click counts: the attempts while the button is disabled and while it
            // is inactive do not raise OnClick.
            ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            button.enabled = false;
            ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            button.enabled = true;
            button.gameObject.SetActive(false);
            ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            Assert.Equal(1, clicks);
            Assert.False(MiesDef.IsPointerOverUI(Vector2.zero));
        }
    }
}
