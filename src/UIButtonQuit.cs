/*
 * Quits the application when clicked.
 */
using UnityEngine;

public class UIButtonQuit : MonoBehaviour {
	private void Start () {
	
	}

	private void OnClick() {
	    Application.Quit();
	}
}
