/*
 * Shows the UI screen chosen in the inspector through UIManager when clicked.
 */
using UnityEngine;

public class UIButtonShowMenu : MonoBehaviour {
	public UIManager.UI ui;

	private void OnClick() {
		UIManager.instance.ShowUI(ui);
	}
}
