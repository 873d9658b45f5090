/*
 * Shows Player.totalBackFlips in the sibling UILabel, refreshed each time the object is enabled.
 */
using UnityEngine;

public class UILabelTotalBackFlips : MonoBehaviour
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
			_label.text = Player.totalBackFlips.ToString();
		}
	}
}
