/*
 * Puts the camera back at its starting local position when a level finishes, and exposes it
 * through a static instance.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {

	public static GameCamera instance;

    Vector3 defaultPosition;

	void Awake(){
		instance = this;
	}

	void Start(){
        // Only x and y are kept, so a reset sets local z to zero.
        defaultPosition = new Vector3(transform.localPosition.x, transform.localPosition.y);
	}

	public void ResetPosition(){
		transform.localPosition = defaultPosition;
	}

	void OnEnable () {
		Level.onFinished += OnLevelFinished;
	}
	
	void OnDisable () {
		Level.onFinished -= OnLevelFinished;
	}
	
	public void OnLevelFinished (Level level){
		ResetPosition();
	}

}
