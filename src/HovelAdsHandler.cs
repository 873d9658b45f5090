/*
 * Reports an interstitial as always ready. Plain interstitial requests do nothing, and the
 * start-up request activates HovelAdWindow after one second.
 */
using UnityEngine;

public class HovelAdsHandler : AdManagerHandler
{
	public GameObject HovelAdWindow;
	
	public override void CacheInterstitial()
	{}
	
	public override bool HasCachedInterstitial()
	{
		return true;
	}
	
	public override void ShowInterstitial()
	{
	}
	
	public void _ShowInterstitialOnStart()
	{
		HovelAdWindow.SetActive(true);
	}

	public override void ShowInterstitialOnStart()
	{
		Invoke("_ShowInterstitialOnStart", 1);
	}
}
