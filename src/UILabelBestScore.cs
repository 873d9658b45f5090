/*
 * Shows the prefix followed by the current level's formatted best score, refreshing on start, on
 * enable and whenever the leaderboard reports a new best score.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UILabelBestScore : MonoBehaviour
{
	public string prefix = string.Empty;

	void Start()
	{
		OnBestScoreUpdate();
	}

	void OnEnable()
	{
		OnBestScoreUpdate();
		Leaderboard.onBestScoreUpdate += OnBestScoreUpdate;
	}

	void OnDisable()
	{
		Leaderboard.onBestScoreUpdate -= OnBestScoreUpdate;
	}

	private void OnBestScoreUpdate(Leaderboard leaderboard)
	{
		OnBestScoreUpdate();
	}

	private void OnBestScoreUpdate()
	{
		// Objects without a UILabel are skipped without error.
		UILabel label = GetComponent<UILabel>();
		if (label != null)
		{
			label.text = prefix + Level.current.PrettyBestScore();
		}
	}
}
