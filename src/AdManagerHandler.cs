/*
 * Base class for ad network handlers. Every ad operation defaults to doing nothing or returning
 * false, so a subclass overrides only what its network supports.
 */
using UnityEngine;

public abstract class AdManagerHandler : MonoBehaviour
{
	public int priority = 1;
	public bool isMoreAppsEnabled = true;
	public bool isInterstitialEnabled = true;

	public bool showInterstitialOnStart = false;
	public bool showInterstitialOnEscape = false;
	public bool showInterstitialOnApplicationPause = false;

	[HideInInspector]
	public int showInterstitialCounter = 0;

	public virtual string Name()
	{
		return "None";
	}

	public virtual void Init()
	{
		print("Init Ad Handler: " + Name());
	}

	public virtual void CacheInterstitial() { }
	public virtual void CacheMoreApps() { }
	public virtual void HasCachedMoreApps() { }
	public virtual bool ShowMoreApps() { return false; }
	public virtual bool HasCachedInterstitial() { return false; }
	public virtual void ShowInterstitial() { }
	/// <summary>
	/// By default the start-up interstitial is the ordinary one, so a subclass can override this to
	/// handle start-up differently.
	/// </summary>
	public virtual void ShowInterstitialOnStart() { ShowInterstitial(); }
	public virtual void ShowBanner() { }
	public virtual void HideBanner() { }
}
