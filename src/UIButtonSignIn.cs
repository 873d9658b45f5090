/*
 * Starts Play Games authentication when clicked. The result comes back through the GPGManager
 * events.
 */
using UnityEngine;

public class UIButtonSignIn : MonoBehaviour {
	private void OnClick() {
		PlayGameServicesX.Authenticate();
	}
}
