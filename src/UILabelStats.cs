/*
 * Writes one chosen statistic into the sibling UILabel each time it is enabled, reading scores
 * from GameManager and flip counts and height from Player's static fields.
 */
using UnityEngine;

public class UILabelStats : MonoBehaviour {
	
	public enum Stat {
		LastScore = 0,
		BestScore = 1,
		TotalTime = 2,
		MaxHeight = 3,
		TotalBackFlips = 4,
		TotalFrontFlips = 5,
	}
	
	public Stat stat;

	void OnEnable () {
		UpdateLabel();
	}

	void UpdateLabel () {
		UILabel label = GetComponent<UILabel>();

		// Stats without a branch below leave this empty string as the label text.
		string value = string.Empty;
		int score = 0;
		
		if (stat == Stat.LastScore) {
			score = GameManager.instance.LastScore();
			// The "#,##" format prints nothing for zero, so zero is written out directly; 1234
			// becomes "1,234".
			if (score == 0) {
				value = "0";
			} else {
				value = score.ToString("#,##");
			}
		} else if (stat == Stat.BestScore) {
			score = GameManager.instance.BestScore();
			if (score == 0) {
				value = "0";
			} else {
				value = score.ToString("#,##");
			}
		} else if (stat == Stat.TotalBackFlips) {
			value = Player.totalBackFlips.ToString();
		} else if (stat == Stat.TotalFrontFlips) {
			value = Player.totalFrontFlips.ToString();
		} else if (stat == Stat.MaxHeight) {
			// The trailing 0 in this format keeps a zero height as "0m" and turns 1500 into
			// "1,500m".
			value = Player.maxHeight.ToString("#,##0") + "m";
		}
		
		label.text = value;
	}

}
