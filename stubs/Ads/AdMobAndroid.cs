// Stand-in for the AdMob ads plug-in on Android: the size of its banner on this screen.
using UnityEngine;

namespace Prime31
{
	public static class AdMobAndroid
	{
		/// <summary>
		/// A banner is 50dp high: its height in pixels at the screen's density.
		/// </summary>
		public static float getAdViewHeight()
		{
			return 50f * Screen.dpi / 160f;
		}
	}
}
