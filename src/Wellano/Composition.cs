/*
 * Asset created from the editor's asset menu that stores a list of scene paths as plain strings.
 */
using UnityEngine;

namespace Wellano
{
	[CreateAssetMenu(fileName = CoreDef.FILE_NAME_COMPOSITION, menuName = CoreDef.MENU_NAME_COMPOSITION)]
	public class Composition : ScriptableObject
	{
		/// <summary>
		/// Scene のパスを保存.
		/// </summary>
		public string[] scenePaths;
	}
}
