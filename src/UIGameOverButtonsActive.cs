/*
 * Switches between two sets of game-over buttons. The first set shows on enable and after ads are
 * removed. An interstitial ad swaps in the second set until the next enable or ads-removed event.
 */
using UnityEngine;

public class UIGameOverButtonsActive : MonoBehaviour {
	public GameObject gameOverButtons1;
	public GameObject gameOverButtons2;

	private void OnEnable() {
		AdManager.onShowInterstitial += OnShowInterstitial;
		GameManager.onAdsRemoved += UpdateActive;
		UpdateActive();
	}

	private void OnDisable() {
		GameManager.onAdsRemoved -= UpdateActive;
		AdManager.onShowInterstitial -= OnShowInterstitial;
	}

	private void UpdateActive() {
			gameOverButtons1.SetActive(true);
			gameOverButtons2.SetActive(false);
	}

	private void OnShowInterstitial() {
		gameOverButtons1.SetActive(false);
		gameOverButtons2.SetActive(true);
	}
}
