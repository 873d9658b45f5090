/*
 * Writes the AdManager value chosen by option into a UI Text every frame, so the value stays live
 * while testing.
 */
using UnityEngine;

public class AdManagerDebug : MonoBehaviour
{
	public UnityEngine.UI.Text text;
	public AdManagerHandler handler;
	public AdManagerDebugOption option;

	// Update is called once per frame
	void Update ()
	{
		// If option matches none of these cases, the text is left untouched.
		if (option == AdManagerDebugOption.InterstitialCounter)
		{
			text.text = AdManager.instance.interstitialCounter.ToString();
		}else if (option == AdManagerDebugOption.HasInterstitialCached)
		{
			text.text = handler.HasCachedInterstitial().ToString();
		}else if (option == AdManagerDebugOption.IsInternetReachability)
		{
			text.text = AdManager.instance.IsInternetReachable().ToString();
		}else if (option == AdManagerDebugOption.timeSinceLastInterstitial)
		{
			// The cast truncates toward zero, so 12.9 seconds shows as 12.
			text.text = ((int)AdManager.instance.timeSinceLastInterstitial).ToString();
		}else if (option == AdManagerDebugOption.timeSinceLastInterstitialAttempt)
		{
			text.text = ((int)AdManager.instance.timeSinceLastInterstitialAttempt).ToString();
		}
	}
}
