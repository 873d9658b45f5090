/// <summary>
/// The value an AdManagerDebug text shows.
/// </summary>
public enum AdManagerDebugOption
{
	InterstitialCounter,
	HasInterstitialCached,
	IsInternetReachability,
	timeSinceLastInterstitial,
	timeSinceLastInterstitialAttempt
}
