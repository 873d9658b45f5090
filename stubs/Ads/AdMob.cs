// Stand-in for the AdMob ads plug-in: the event of a banner ad received. No banner is loaded
// through AdMob in this project, so nothing raises it here.
using System;

namespace Prime31
{
	public static class AdMob
	{
#pragma warning disable 0067
		public static event Action receivedAdEvent;
#pragma warning restore 0067
	}
}
