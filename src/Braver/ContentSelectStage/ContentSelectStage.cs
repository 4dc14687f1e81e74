/*
 * Stage-select content is a domain with two states and no shared data. Awake requests the boot
 * state, which makes this content's scene active. Warm-up does nothing, and Start moves to the run
 * state. Leaving boot fits the camera and shifts the guardrails outward or inward; run itself does
 * nothing.
 */
using System.Collections;
using Wellano;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Braver.ContentSelectStage {
  public class ContentSelectStage : ContentDomain<ContentSelectStageBehaviour> {
    public ContentSelectStage(ISemiSingletonBehaviour behaviour) : base(behaviour) { }
  }

  public class ContentSelectStageBehaviour
    : ContentBehaviour<ContentSelectStageBehaviour, ContentSelectStage> {
    [Header("As it is")]
    public Camera cameraGame;
    public Transform transformBackground;
    public Transform transformGuardrailTop;
    public Transform transformGuardrailBottom;

    protected override ContentSelectStage GenerateDomain() {
      return new ContentSelectStage(this);
    }

    protected override void AwakeContent() {
      domain.RequestNextState(() => new ContentSelectStageStateBoot());
    }

    protected override IEnumerator WarmUpContent() {
      yield break;
    }

    protected override void StartContent() {
      domain.RequestNextState(() => new ContentSelectStageStateRun());
    }

    protected override void ReadyContent() { }

    protected override void OnDestroyContent() { }
  }

  public class ContentSelectStageStateBoot : UnitState<ContentSelectStage> {
    public override void Enter() {
      // New objects created after this are placed in this content's scene.
      SceneManager.SetActiveScene(domain.Behaviour.gameObject.scene);
    }

    public override void Exit() {
      var behaviour = domain.Behaviour;

      // カメラ位置調整
      CameraFit.FitOrthographicCameraToDevice(behaviour.cameraGame, 6.3f);
      // This follows the same rule as the game content: an orthographic size of 6.0 gives an
      // offset of 0.2, so the top rail rises 0.2 and the bottom rail drops 0.2.
      var offset_y = (behaviour.cameraGame.orthographicSize - 5.6f) / 2;
      TransformPosition.AddPositionY(behaviour.transformGuardrailTop
        , offset_y);
      TransformPosition.AddPositionY(behaviour.transformGuardrailBottom
        , -offset_y);
    }
  }

  public class ContentSelectStageStateRun : UnitState<ContentSelectStage> {
    public override void Enter() { }

    public override void Exit() { }
  }
}
