/*
 * Switches between two UI objects to show whether AdManager has raised onShowInterstitial since
 * this component was last enabled.
 */
using UnityEngine;

public class AdManagerInsterstitialActivate : MonoBehaviour
{
	public GameObject insterstitialEnabled;
	public GameObject insterstitialDisabled;

	private void OnEnable()
	{
		AdManager.onShowInterstitial += OnShowInterstitial;
		Hide();
	}

	private void OnDisable()
	{
		// Unsubscribing keeps the static event from calling into a disabled component.
		AdManager.onShowInterstitial -= OnShowInterstitial;
	}

	private void Hide()
	{
		insterstitialEnabled.SetActive(false);
		insterstitialDisabled.SetActive(true);
	}

	private void OnShowInterstitial()
	{
		insterstitialEnabled.SetActive(true);
		insterstitialDisabled.SetActive(false);
	}
}
