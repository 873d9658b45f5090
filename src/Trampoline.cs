/*
 * Declares Unity's Start and OnTriggerEnter hooks; both bodies are empty.
 */
using UnityEngine;

public class Trampoline : MonoBehaviour {
	private void Start () {
	
	}
	
	private void OnTriggerEnter(Collider other) {
	}
}
