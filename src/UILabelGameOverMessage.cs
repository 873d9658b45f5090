/*
 * Copies the current level's game over message into this object's label on enable and whenever a
 * level starts finishing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UILabelGameOverMessage : MonoBehaviour
{
	void OnEnable()
	{
		UpdateState();
		Level.onFinishing += UpdateState;
	}

	void OnDisable()
	{
		Level.onFinishing -= UpdateState;
	}

	private void UpdateState(Level level)
	{
		UpdateState();
	}

	private void UpdateState()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null)
		{
			label.text = Level.current.gameOverMessage;
		}
		else
		{
			// A missing UILabel is logged as an error rather than skipped.
			Debug.LogError("No label found!");
		}
	}
}
