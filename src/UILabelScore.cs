/*
 * Shows the prefix plus the current level's formatted score, refreshing on enable and on each
 * score change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UILabelScore : MonoBehaviour
{
	public UILabel target;
	public string prefix = string.Empty;

	void OnEnable()
	{
		UpdateLabel();
		Level.onScoreChanged += OnScoreChanged;
	}

	void OnDisable()
	{
		Level.onScoreChanged -= OnScoreChanged;
	}

	private void OnScoreChanged(Level level)
	{
		UpdateLabel();
	}

	private void UpdateLabel()
	{
		// An inspector-assigned target wins; otherwise a UILabel on this object is found and
		// cached.
		if (target == null)
		{
			target = GetComponent<UILabel>();
		}

		if (target != null)
		{
			target.text = prefix + Level.current.PrettyScore();
		}
	}
}
