/*
 * Writes the prefix plus the current level's formatted last score into a label on enable and after
 * each score submission.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UILabelLastScore : MonoBehaviour
{
	public UILabel target;
	public string prefix = string.Empty;

	void OnEnable()
	{
		UpdateLabel();
		Level.onScoreSubmitted += OnScoreSubmitted;
	}

	void OnDisable()
	{
		Level.onScoreSubmitted -= OnScoreSubmitted;
	}

	private void OnScoreSubmitted(Level level)
	{
		UpdateLabel();
	}

	private void UpdateLabel()
	{
		// A label found here is kept, so the lookup only runs while none is assigned.
		if (target == null)
		{
			target = GetComponent<UILabel>();
		}

		if (target != null)
		{
			target.text = prefix + Level.current.PrettyLastScore();
		}
	}
}
