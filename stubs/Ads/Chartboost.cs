// Stand-in for the Chartboost ads plug-in: a rewarded video, shown by the device.
using UnityEngine;

namespace Prime31
{
	public static class Chartboost
	{
		public static void showRewardedVideo(string location)
		{
			Device.Show("Chartboost: rewarded video shows (location " + location + ")");
		}
	}
}
