/*
 * Settings asset created in the editor. It holds the splash sprite, the portrait and landscape
 * reference resolutions, the default per-platform view-area offsets and the curtain settings,
 * grouped under inspector headers.
 */
using Wellano.Mies;
using UnityEngine;

namespace Wellano
{
	[CreateAssetMenu(fileName = CoreDef.FILE_NAME_ORCHESTRA_SETTINGS, menuName = CoreDef.MENU_NAME_ORCHESTRA_SETTINGS)]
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
