/*
 * Looks up and caches the sibling UILabel the first time this object is enabled.
 */
using UnityEngine;

public class UILabelAchievements : MonoBehaviour {

	private UILabel label;

	void OnEnable () {
		UpdateLabel();
	}

	void UpdateLabel () {
		
		if (label == null) {
			label = GetComponent<UILabel>();
		}
		
	}

}
