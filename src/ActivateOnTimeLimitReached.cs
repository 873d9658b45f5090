/*
 * Shows or hides target depending on whether the current level has reached its time limit,
 * re-checking whenever a level loads, finishes or reaches the limit.
 */
using UnityEngine;

public class ActivateOnTimeLimitReached : MonoBehaviour
{	
	public GameObject target;
	public bool state;

	void OnEnable()
	{
		// Syncs at once, since events raised while disabled were missed.
		UpdateState(Level.current);
		Level.onLoaded += UpdateState;
		Level.onFinished += UpdateState;
		Level.onTimeLimitReached += UpdateState;
	}
	
	void OnDisable()
	{
		Level.onLoaded -= UpdateState;
		Level.onFinished -= UpdateState;
		Level.onTimeLimitReached -= UpdateState;
	}

	void UpdateState(Level level)
	{
		if(level.isTimeLimitReached)
		{
			target.SetActive(state);
		}
		else
		{
			target.SetActive(!state);
		}
	}
}
