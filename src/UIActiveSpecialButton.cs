/*
 * Shows at most one of four buttons, by priority. Sign-in comes first if the player is not signed
 * in. Next is upgrade if ads are not removed, then rate if the game is unrated and 23 or more
 * games have been played, and help otherwise. A null button skips its branch, except help, which
 * is simply not shown. The choice is redone on enable and after each successful authentication.
 */
using UnityEngine;

public class UIActiveSpecialButton : MonoBehaviour {
	public GameObject signInButton;
	public GameObject upgradeButton;
	public GameObject rateButton;
	public GameObject helpButton;

	private void OnEnable() {
		GPGManager.authenticationSucceededEvent += OnAuthenticationSucceededEvent;
		OnUpdateActive();
	}

	private void OnDisable() {
		GPGManager.authenticationSucceededEvent -= OnAuthenticationSucceededEvent;
	}

	/// <summary>
	/// Forwards with an empty string, which the string overload does not read.
	/// </summary>
	private void OnAuthenticationSucceededEvent() {
		OnAuthenticationSucceededEvent(string.Empty);
	}

	private void OnAuthenticationSucceededEvent(string msg) {
		OnUpdateActive();
	}

	private void OnUpdateActive() {
		// Example: signed in, ads removed, unrated and 10 games played falls through to help.
		int total = GameManager.TotalGamesPlayed();
		if(signInButton != null && PlayGameServicesX.isSignedIn() == false) {
			SignInButtonActive(true);
			HelpButtonActive(false);
			RateButtonActive(false);
			UpgradeButtonActive(false);
		} else if(upgradeButton != null && GameManager.instance.AdsRemoved() == false) {
			SignInButtonActive(false);
			HelpButtonActive(false);
			RateButtonActive(false);
			UpgradeButtonActive(true);
		} else if(rateButton != null && 
				  GameManager.IsRated() == false &&
				  total >= 23) {
			SignInButtonActive(false);
			HelpButtonActive(false);
			RateButtonActive(true);
			UpgradeButtonActive(false);
		} else {
			SignInButtonActive(false);
			HelpButtonActive(true);
			RateButtonActive(false);
			UpgradeButtonActive(false);
		}
	}

	private void SignInButtonActive(bool state) {
		if(signInButton != null) {
			signInButton.SetActive(state);
		}
	}

	private void HelpButtonActive(bool state) {
		if(helpButton != null) {
			helpButton.SetActive(state);
		}
	}
	
	private void RateButtonActive(bool state) {
		if(rateButton != null) {
			rateButton.SetActive(state);
		}
	}
	
	private void UpgradeButtonActive(bool state) {
		if(upgradeButton != null) {
			upgradeButton.SetActive(state);
		}
	}
}
