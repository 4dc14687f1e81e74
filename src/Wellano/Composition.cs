using UnityEngine;

namespace Wellano
{
	[CreateAssetMenu(fileName = "Composition", menuName = "Wellano Framework/Compositions/Composition")]
	public class Composition : ScriptableObject
	{
		/// <summary>
		/// Scene のパスを保存.
		/// </summary>
		public string[] scenePaths;
	}
}
