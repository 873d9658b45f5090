/*
 * Only when GameManager.CheckConnection passes, a click opens the store page for Android or
 * iPhone, grants free coins and marks the game rated. Two seconds later it returns to the previous
 * screen and unlocks the FanBoy achievement.
 */
using UnityEngine;

public class UIButtonRate : MonoBehaviour {

	private void Rate() {
		UIManager.instance.ShowUI(UIManager.UI.Previous);
		PlayGameAchievements.instance.unlockAchievement(PlayGameAchievements.Achievement.FanBoy);
	}

	private void OnClick() {
		if(GameManager.CheckConnection()) {
			if(Application.platform == RuntimePlatform.Android) Application.OpenURL("https://play.google.com/store/apps/details?id=com.dranonix.trampoline");
			if(Application.platform == RuntimePlatform.IPhonePlayer) Application.OpenURL("https://itunes.apple.com/us/app/monster-mash-saga/id882999051?ls=1&mt=8");
			GameManager.instance.SetFreeCoins2();
			GameManager.SetRated(true);
			Invoke("Rate", 2.0f);
		}
	}
}
