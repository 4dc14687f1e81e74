/*
 * Game content: its domain holds what the screens read through their IContentGame interfaces,
 * namely blocks, player, live bullets, timing and the clear flag, while a chain of unit states
 * drives play. The behaviour requests the boot state on Awake, loads the stage scene during
 * warm-up and requests the top state on Start. The top state gathers the player and blocks, the
 * tutorial and game states toggle player physics and bullets, and the result state clears the
 * bullets. Frame updates are forwarded only while a UUpdate use case is registered.
 */
using System.Collections;
using System.Collections.Generic;
using Wellano;
using Wellano.Furin;
using UnityEngine;
using UnityEngine.SceneManagement;
using Braver.ContentGame.Player;

namespace Braver.ContentGame {
  public class ContentGame : ContentDomain<ContentGameBehaviour>,
                             Braver.ScreenHeader.IContentGame,
                             ISemiSingletonPass,
                             Braver.ScreenTop.IContentGame,
                             Braver.ScreenGame.IContentGame,
                             Braver.ScreenTutorial.IContentGame,
                             Braver.ScreenResult.IContentGame {
    public bool isGameClear;

    public List<GameObject>  blocks;
    public Player.Player     player;

    public List<Bullet>      bullets;

    public float             startTime;
    public float             playTime;

    public float                     PlayTime     => playTime;
    public List<Bullet>              Bullets      => bullets;
    public List<GameObject>          Blocks       => blocks;
    public Camera                    CameraGame   => Behaviour.cameraGame;
    public Player.Player             Player       => player;
    public bool                      IsGameClear  => isGameClear;

    public ContentGame(ISemiSingletonBehaviour behaviour) : base(behaviour) { }
  }

  public class ContentGameBehaviour :
    ContentBehaviour<ContentGameBehaviour, ContentGame> {
    [Header("Prefab")]
    public GameObject prefabNormalBullet;

    [Header("As it is")]
    public Camera cameraGame;
    public Transform transformBackground;
    public Transform transformBulletFolder;
    public Transform transformGuardrailTop;
    public Transform transformGuardrailBottom;

    protected override ContentGame GenerateDomain() {
      return new ContentGame(this);
    }

    protected override void AwakeContent() {
      domain.RequestNextState(() => new ContentGameStateBoot());
    }

    protected override IEnumerator WarmUpContent() {
      // Yields until ULoadStageScene has loaded the stage scene, whose tagged Player and Block
      // objects the top state looks up.
      yield return domain.Get<ULoadStageScene>().Load();
    }

    protected override void StartContent() {
      domain.RequestNextState(() => new ContentGameStateTop());
    }

    protected override void ReadyContent() { }

    protected override void OnDestroyContent() {
      // Unload is reached through the use case, so it runs before that use case is removed.
      domain.Get<ULoadStageScene>().Unload();
      domain.Remove<ULoadStageScene>();
    }

    private void Update() {
      // The game state adds UUpdateInGame on Enter and removes it on Exit; outside that span this
      // check skips the call.
      if (domain.Has<UUpdate>()) {
        domain.Get<UUpdate>()
               .Update();
      }
    }
  }

  public class ContentGameStateBoot : UnitState<ContentGame> {
    public override void Enter() {
      // Registers the use cases that later states, blocks and bullets fetch with domain.Get.
      domain.Add(() => new ULoadStageScene());
      domain.Add(() => new UManageBullets());
      domain.Add(() => new UFinishGame());
      domain.Add(() => new UReduceBlocks());

      // ゲーム置き場のシーンをアクティブにしておく
      SceneManager.SetActiveScene(domain.Behaviour.gameObject.scene);

      // Bullets start as an empty list; objects created from here on, such as bullets and break
      // effects, land in the game scene made active just above.
      domain.bullets = new List<Bullet>();
    }

    public override void Exit() {
      var behaviour = domain.Behaviour;

      // カメラ位置調整
      CameraFit.FitOrthographicCameraToDevice(behaviour.cameraGame, 6.3f);
      // Half of the fitted camera's half-height beyond 5.6 moves each guardrail: a size of 6.4
      // gives 0.4, which raises the top rail 0.4 and lowers the bottom rail 0.4, and a size below
      // 5.6 moves them inward.
      var offset_y = (behaviour.cameraGame.orthographicSize - 5.6f) / 2;
      TransformPosition.AddPositionY(behaviour.transformGuardrailTop
                     , offset_y);
      TransformPosition.AddPositionY(behaviour.transformGuardrailBottom
                     , -offset_y);

      var furin = Core.Get<Wellano.Furin.Furin>();
      var uPlay = furin.Get<UPlay>();
      uPlay.PlayBGM(Sound.IngameBGM);
    }
  }

  public class ContentGameStateTop : UnitState<ContentGame> {
    public override void Enter() {
      // The player and every Block-tagged object are looked up in the loaded scenes, and the
      // blocks found here form the list that rockets and bombs sweep.
      var go_player = GameObject.FindGameObjectWithTag("Player");
      domain.player = (Player.Player)go_player.GetComponent<PlayerBehaviour>()
                                              .UnitDomain;

      domain.blocks = new List<GameObject>(GameObject.FindGameObjectsWithTag("Block"));

      domain.isGameClear = false;
    }

    public override void Exit() { }
  }

  public class ContentGameStateTutorial : UnitState<ContentGame> {
    public override void Enter() {
      // Kinematic with zero velocity holds the player still during the tutorial; Exit makes it
      // dynamic again and starts the bullets.
      domain.player.Behaviour.rigidbody2DPlayer.isKinematic = true;
      domain.player.Behaviour.rigidbody2DPlayer.velocity = Vector2.zero;
      domain.player.RequestNextState(() => new PlayerStateTutorial());
    }

    public override void Exit() {
      domain.Get<UManageBullets>()
             .Start();

      domain.player.Behaviour.rigidbody2DPlayer.isKinematic = false;
    }
  }

  public class ContentGameStateGame : UnitState<ContentGame> {
    public override void Enter() {
      domain.Add<UUpdate>(() => new UUpdateInGame());
      domain.player.RequestNextState(() => new PlayerStateFire());
      // Unscaled time keeps the start mark independent of Time.timeScale, and playTime restarts
      // from zero for this run.
      domain.startTime = Time.unscaledTime;
      domain.playTime  = 0;
    }

    public override void Exit() {
      // Leaving play stops the bullets, freezes the player and drops UUpdate, which ends the
      // behaviour's per-frame forwarding.
      domain.Get<UManageBullets>()
                          .Stop();

      domain.player.Behaviour.rigidbody2DPlayer.isKinematic = true;
      domain.player.Behaviour.rigidbody2DPlayer.velocity = Vector2.zero;
      domain.Remove<UUpdate>();
    }
  }

  public class ContentGameStateResult : UnitState<ContentGame> {
    public override void Enter() {
    }

    public override void Exit() {
      // Bullets stay through the result state and are removed only when leaving it.
      domain.Get<UManageBullets>()
                          .RemoveAll();
    }
  }
}
