using UnityEngine;

/// <summary>
/// A level's saved scores: the best, the last and the average of the games submitted, kept in
/// PlayerPrefs under the level's name.
/// </summary>
public class Leaderboard {

	public delegate void OnBestScoreUpdateHandler(Leaderboard leaderboard);
	public static event OnBestScoreUpdateHandler onBestScoreUpdate;

	string name;

	public Leaderboard(string name) {
		this.name = name;
	}

	private string Key(string value) {
		return "Leaderboard." + name + "." + value;
	}

	public int Best() { return PlayerPrefs.GetInt(Key("best"), 0); }
	public int Last() { return PlayerPrefs.GetInt(Key("last"), 0); }

	public float Average() {
		int games = PlayerPrefs.GetInt(Key("games"), 0);
		return games == 0 ? 0f : (float)PlayerPrefs.GetInt(Key("total"), 0) / games;
	}

	public void Submit(int score) {
		PlayerPrefs.SetInt(Key("last"), score);
		PlayerPrefs.SetInt(Key("total"), PlayerPrefs.GetInt(Key("total"), 0) + score);
		PlayerPrefs.SetInt(Key("games"), PlayerPrefs.GetInt(Key("games"), 0) + 1);
		SetBest(score);
	}

	/// <summary>
	/// Only a score above the best becomes the best; answers whether it did.
	/// </summary>
	public bool SetBest(int score) {
		if (score <= Best()) {
			return false;
		}
		PlayerPrefs.SetInt(Key("best"), score);
		if (onBestScoreUpdate != null) {
			onBestScoreUpdate(this);
		}
		return true;
	}
}
