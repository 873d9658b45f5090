/*
 * Shows Player.maxHeight followed by "m" in the sibling UILabel, refreshed each time the object is
 * enabled.
 */
using UnityEngine;

public class UILabelMaxHeight : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	void OnEnable ()
	{
		UILabel _label = GetComponent<UILabel>();

		if (_label != null)
		{
			_label.text = Player.maxHeight.ToString() + "m";
		}
	}
}
