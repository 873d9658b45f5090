/*
 * On enable, sometimes makes a UIWidget blink for a while by toggling its enabled flag.
 */
using UnityEngine;

public class UIWidgetPulse : MonoBehaviour {

	public UIWidget target = null;
	public float duration;
	public float repeatRate;
	
	private void OnEnable () 
	{
		if (target == null){
			target = gameObject.GetComponent<UIWidget>();
		}
		
		// Random.Range with int arguments excludes 10, so this is a one-in-ten chance on each
		// enable.
		if (Random.Range(0, 10) == 1) // Yep, randomly be distracting!
		{
			// Pulse toggles the widget every repeatRate seconds, starting at once. Stop cancels it
			// after duration and turns the widget back on, so the widget does not end hidden.
			Invoke("Stop", duration);
			InvokeRepeating("Pulse", 0, repeatRate);
		}
	}

	private void Stop()
	{
		CancelInvoke("Pulse");
		target.enabled = true;
	}

	private void Pulse()
	{
		if (target.enabled) {
			target.enabled = false;
		} else {
			target.enabled = true;
		}
	}
	

}
