/*
 * Turns the target object on whenever the player raises its arcade jump update event.
 */
using UnityEngine;

public class ActivateOnJumpArcade : MonoBehaviour {

	public GameObject target;

	void OnEnable () {
		Player.onUpdateArcadeJumps += OnJumpLanded;
	}

	void OnDisable () {
		Player.onUpdateArcadeJumps -= OnJumpLanded;
	}

	void OnJumpLanded (){
		target.SetActive(true);
	}
}
