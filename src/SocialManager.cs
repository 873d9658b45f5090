using UnityEngine;

/// <summary>
/// Opens the device's share sheet with the game's store page.
/// </summary>
public class SocialManager : Manager<SocialManager>
{
	public string storeUrl = "https://play.google.com/store/apps/details?id=com.dranonix.trampoline";

	public void ShareDialog()
	{
		EtceteraAndroid.shareWithNativeShareIntent(storeUrl, string.Empty, "Share");
	}
}
