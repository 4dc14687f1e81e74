using Wellano.Mies;
using UnityEngine;

namespace Wellano
{
	[CreateAssetMenu(fileName = "OrchestraSettings", menuName = "Wellano Framework/Settings/OrchestraSettings")]
	public class OrchestraSettings : ScriptableObject
	{
		[Header("Conductor")]
		public Sprite spriteSplash;

		[Header("Reference Resolution")]
		public Vector2 referenceResolutionPortrait;
		public Vector2 referenceResolutionLandscape;

		[Header("Screen Offsets")]
		public ScreenOffsets screenTypeOffsetsDefault;

		[Header("Curtain")]
		public CurtainSettings curtainSettings;
	}
}
