/*
 * Boot screen that prepares app-wide services before the main composition. The boot state,
 * requested on Awake, initializes TDES, registers AdsManagement, seeds the saved max stage index
 * and preloads a sound. Warm-up then waits for the ads manager and after it Firebase Analytics. On
 * Start the run state registers the stage, score, analytics-event and text objects, loads banner
 * and interstitial ads, logs in for analytics events and requests the second composition named
 * "Main"; leaving run shows the banner.
 */
using System.Collections;
using Wellano;
using UnityEngine;
using Wellano.Aegis;
using Wellano.Furin;
using Wellano.Xeno.Ads;
using Analytics = Wellano.Xeno.Firebase.Analytics;

namespace Braver.ScreenBoot {
  public class ScreenBoot : ScreenDomain<ScreenBootBehaviour> {
    public ScreenBoot(ISemiSingletonBehaviour behaviour) : base(behaviour) { }
  }

  public class ScreenBootBehaviour : ScreenBehaviour<ScreenBootBehaviour, ScreenBoot> {
    protected override ScreenBoot GenerateDomain() {
      return new ScreenBoot(this);
    }

    protected override void AwakeScreen() {
      domain.RequestNextState(() => new ScreenBootStateBoot());
    }

    protected override IEnumerator WarmUpScreen() {
      var adsManagement       = Core.GetAO<AdsManagement>();
      // This is the AdsManagement registered in the boot state's Enter, and it is waited on before
      // analytics.
      var asyncAdManagement   = adsManagement.WaitReady();
      yield return asyncAdManagement;

      var asyncFireBaseAnalytics  = Core.WaitReady<Analytics>();
      yield return asyncFireBaseAnalytics;
    }

    protected override void StartScreen() {
      domain.RequestNextState(() => new ScreenBootStateRun());
    }

    protected override void ReadyScreen() { }

    protected override void OnDestroyScreen() { }
  }

  public class ScreenBootStateBoot : UnitState<ScreenBoot> {
    public override void Enter() {
      TDES.Init("YOUR_TDES_KEY", "YOUR_TDES_IV");

      Core.AddAO(() => new AdsManagement());

      // セーブデータがなければ、キーを作る
      if (!PlayerPrefs.HasKey(BraverDef.PP_KEY_MAX_PLAYING_STAGE_INDEX)) {
        PlayerPrefs.SetInt(BraverDef.PP_KEY_MAX_PLAYING_STAGE_INDEX, 0);
        // Save writes the new key to storage right away instead of at app quit, so the default
        // persists.
        PlayerPrefs.Save();
      }

      var furin = Core.Get<Wellano.Furin.Furin>();
      var uLoad = furin.Get<ULoad>();
      uLoad.Load(Sound.IngamePlayerDeath);
    }

    public override void Exit() { }
  }

  public class ScreenBootStateRun : UnitState<ScreenBoot> {
    public override void Enter() {
      Core.AddAO(() => new StageManagement());
      Core.AddAO(() => new ScoreManagement());
      Core.AddAO(() => new AnalyticsEvent());
      Core.AddAO(() => new TextMill());

      var ads = Core.Get<Wellano.Xeno.Ads.Ads>();
      var uBanner = ads.Get<UBanner>();
      uBanner.Load();

      var uInterstitial = ads.Get<UInterstitial>();
      uInterstitial.Load();

      Core.GetAO<AnalyticsEvent>()
          .Login();

      domain.Add(() => new URequestSecondComposition());
      domain.Get<URequestSecondComposition>()
             .Invoke("Main");
    }

    public override void Exit() {
      // The banner loaded on entering run is shown only on leaving it, and the composition-request
      // use case is dropped with it.
      var ads = Core.Get<Wellano.Xeno.Ads.Ads>();
      var uBanner = ads.Get<UBanner>();
      uBanner.Show();

      domain.Remove<URequestSecondComposition>();
    }
  }
}
