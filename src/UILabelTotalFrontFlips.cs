/*
 * Shows Player.totalFrontFlips in the sibling UILabel, refreshed each time the object is enabled.
 */
using UnityEngine;

public class UILabelTotalFrontFlips : MonoBehaviour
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
			_label.text = Player.totalFrontFlips.ToString();
		}
	}
}
