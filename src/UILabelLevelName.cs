/*
 * Keeps this object's label showing a level's name, updating on enable and whenever the level
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UILabelLevelName : MonoBehaviour
{
	void OnEnable()
	{
		OnChanged();
		Level.onChanged += OnChanged;
	}

	void OnDisable()
	{
		Level.onChanged -= OnChanged;
	}

	private void OnChanged()
	{
		OnChanged(Level.current);
	}

	private void OnChanged(Level level)
	{
		// Requires a UILabel on the same object; it shows the event's level, not Level.current.
		UILabel label = GetComponent<UILabel>();
		label.text = level.name;
	}
}
