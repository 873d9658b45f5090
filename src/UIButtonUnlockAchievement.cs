/*
 * A click runs UnlockAchievement after delay seconds, two by default; that method's body is empty.
 */
using UnityEngine;

public class UIButtonUnlockAchievement : MonoBehaviour 
{
	public string id = string.Empty;
	public float delay = 2;
	
	private void UnlockAchievement()
	{
	}
	
	private void OnClick()
	{
		// Invoke finds the method by its name string, so renaming UnlockAchievement stops the call
		// without a compile error.
		Invoke("UnlockAchievement", delay);
	}
}
