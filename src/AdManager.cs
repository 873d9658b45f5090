using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Drives the AdManagerHandler components beside it, highest priority first: interstitials at
/// start, every few game overs, on the back key and on a return from pause, and the game banner
/// during play. No ad shows once ads are removed, nor without internet.
/// </summary>
public class AdManager : Manager<AdManager>
{
	public delegate void OnShowInterstitialHandler();
	public static event OnShowInterstitialHandler onShowInterstitial;
	public delegate void OnShowBannerHandler();
	public static event OnShowBannerHandler onShowBanner;
	public delegate void OnHideBannerHandler();
	public static event OnHideBannerHandler onHideBanner;

	public static bool isBannerShowing = false;
	public static bool isGameBannerShowing = false;

	public bool isGameBannerEnabled = true;

	/// <summary>
	/// An interstitial is offered at every this many game overs.
	/// </summary>
	public int gameOversPerInterstitial = 3;

	/// <summary>
	/// Seconds that must pass after an interstitial before the next one.
	/// </summary>
	public float secondsBetweenInterstitials = 60f;

	[HideInInspector]
	public int interstitialCounter = 0;
	[HideInInspector]
	public float timeSinceLastInterstitial = 0f;
	[HideInInspector]
	public float timeSinceLastInterstitialAttempt = 0f;

	private List<AdManagerHandler> handlers = new List<AdManagerHandler>();

	void Start()
	{
		isBannerShowing = false;
		isGameBannerShowing = false;
		// No interstitial has shown yet, so the first may show at once.
		timeSinceLastInterstitial = secondsBetweenInterstitials;
		handlers = new List<AdManagerHandler>(GetComponents<AdManagerHandler>());
		handlers.Sort((a, b) => b.priority.CompareTo(a.priority));
		foreach (AdManagerHandler handler in handlers)
		{
			handler.Init();
			handler.CacheInterstitial();
		}
		if (CanShowAds())
		{
			foreach (AdManagerHandler handler in handlers)
			{
				if (handler.showInterstitialOnStart)
				{
					handler.ShowInterstitialOnStart();
				}
			}
		}
	}

	void OnEnable()
	{
		GameManager.onGamePlay += ShowGameBanner;
		GameManager.onGameResume += ShowGameBanner;
		GameManager.onGamePause += HideBanner;
		GameManager.onGameQuit += HideBanner;
		GameManager.onGameOver += HideBanner;
		GameManager.onAfterGameOver += OnAfterGameOver;
		GameManager.onAdsRemoved += HideBanner;
	}

	void OnDisable()
	{
		GameManager.onGamePlay -= ShowGameBanner;
		GameManager.onGameResume -= ShowGameBanner;
		GameManager.onGamePause -= HideBanner;
		GameManager.onGameQuit -= HideBanner;
		GameManager.onGameOver -= HideBanner;
		GameManager.onAfterGameOver -= OnAfterGameOver;
		GameManager.onAdsRemoved -= HideBanner;
	}

	void Update()
	{
		timeSinceLastInterstitial += Time.unscaledDeltaTime;
		timeSinceLastInterstitialAttempt += Time.unscaledDeltaTime;
		if (isBannerShowing && !CanShowAds())
		{
			HideBanner();
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			ShowInterstitial(handler => handler.showInterstitialOnEscape);
		}
	}

	void OnApplicationPause(bool paused)
	{
		if (!paused)
		{
			ShowInterstitial(handler => handler.showInterstitialOnApplicationPause);
		}
	}

	/// <summary>
	/// After the game over screens are up, so that what listens to onShowInterstitial there sees it.
	/// </summary>
	void OnAfterGameOver()
	{
		interstitialCounter++;
		if (interstitialCounter % gameOversPerInterstitial == 0)
		{
			ShowInterstitial(handler => handler.isInterstitialEnabled);
		}
	}

	public bool IsInternetReachable()
	{
		return GameManager.NetworkReachable();
	}

	private bool CanShowAds()
	{
		return !GameManager.instance.AdsRemoved() && IsInternetReachable();
	}

	/// <summary>
	/// The first chosen handler with a cached interstitial shows it, unless one showed too lately.
	/// </summary>
	private void ShowInterstitial(Predicate<AdManagerHandler> chosen)
	{
		timeSinceLastInterstitialAttempt = 0f;
		if (!CanShowAds() || timeSinceLastInterstitial < secondsBetweenInterstitials)
		{
			return;
		}
		foreach (AdManagerHandler handler in handlers)
		{
			if (chosen(handler) && handler.HasCachedInterstitial())
			{
				handler.ShowInterstitial();
				handler.showInterstitialCounter++;
				timeSinceLastInterstitial = 0f;
				if (onShowInterstitial != null)
				{
					onShowInterstitial();
				}
				handler.CacheInterstitial();
				return;
			}
		}
	}

	private void ShowGameBanner()
	{
		if (!isGameBannerEnabled || !CanShowAds())
		{
			return;
		}
		isBannerShowing = true;
		isGameBannerShowing = true;
		foreach (AdManagerHandler handler in handlers)
		{
			handler.ShowBanner();
		}
		if (onShowBanner != null)
		{
			onShowBanner();
		}
	}

	public void HideBanner()
	{
		if (!isBannerShowing)
		{
			return;
		}
		isBannerShowing = false;
		isGameBannerShowing = false;
		foreach (AdManagerHandler handler in handlers)
		{
			handler.HideBanner();
		}
		if (onHideBanner != null)
		{
			onHideBanner();
		}
	}

	/// <summary>
	/// The first handler with more apps enabled that shows its page.
	/// </summary>
	public void ShowMoreApps()
	{
		foreach (AdManagerHandler handler in handlers)
		{
			if (handler.isMoreAppsEnabled && handler.ShowMoreApps())
			{
				return;
			}
		}
	}
}
