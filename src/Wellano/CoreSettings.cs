/*
 * Editor-created settings asset listing the prefabs that CoreBehaviour instantiates, in array
 * order, under its own transform when it starts.
 */
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// Wellano Frameworkの設定情報です.
    /// </summary>
    [CreateAssetMenu(fileName = CoreDef.FILE_NAME_WELLANO_SETTINGS, menuName = CoreDef.MENU_NAME_WELLANO_SETTINGS)]
    public class CoreSettings : ScriptableObject
    {
        [Header("Startups")]
        [ElementName(false, new string[] { "Prefab" })]
        public GameObject[] prefabStartups;
    }
}
