/*
 * Static globals: board rotation, central cube and game speed.
 */
using UnityEngine;

public static class SENBDLGlobal {
  // ゲームボードの回転に利用するクォータニオン
  public static Quaternion sphereOfCubesRotation;

  //  中央キューブ
  public static SENBDLMainCube mainCube;

  // ゲームのスピードを司る
  public static float timeScale;
}
