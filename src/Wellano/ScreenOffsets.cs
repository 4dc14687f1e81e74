/*
 * Per-platform view-area offsets for all-screen displays, chosen by resolution category and by
 * orientation.
 */
using System;
using UnityEngine;

namespace Wellano
{
	[Serializable]
	public struct ScreenOffsets
	{
		[Header("iOS All Screen Display")]
		public ViewAreaOffset iOSAllScreenDisplayPortrait;
		public ViewAreaOffset iOSAllScreenDisplayLandscape;

		[Header("Android All Screen Display")]
		public ViewAreaOffset androidAllScreenDisplayPortrait;
		public ViewAreaOffset androidAllScreenDisplayLandscape;

		public ViewAreaOffset GetViewAreaOffset(ResolutionCategory category, bool isPortrait)
		{
			switch (category)
			{
				case ResolutionCategory.AllScreenDisplay_iOS:
					return isPortrait ? iOSAllScreenDisplayPortrait : iOSAllScreenDisplayLandscape;
				case ResolutionCategory.AllScreenDisplay_Android:
					return isPortrait ? androidAllScreenDisplayPortrait : androidAllScreenDisplayLandscape;
			}
			// Any other category gets zero on every edge, so view areas stay unchanged.
			return new ViewAreaOffset(0, 0, 0, 0);
		}
	}
}
