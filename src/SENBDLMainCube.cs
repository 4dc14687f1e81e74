using UnityEngine;

/// <summary>
/// 中央キューブです. <see cref="SENBDLGlobal.mainCube"/> が参照します.
/// </summary>
public class SENBDLMainCube : MonoBehaviour {
}
