/*
 * Shows or hides a set of objects from a boolean preference stored under one key. It applies the
 * preference when enabled, and again each time GSFUObscuredPrefs finishes storing loaded data.
 */
using UnityEngine;
using System.Collections.Generic;

public class GSFUEnableObject : MonoBehaviour {

	public string key;
	public List<GameObject> targets;
	public bool state = true;

	public delegate void OnReviewedHandler();
	public static event OnReviewedHandler onReviewed;

	public delegate void OnReviewToActivateChangedHandler();
	public static event OnReviewToActivateChangedHandler onReviewToActivateChanged;

	void Start()
	{
		EtceteraAndroid.setAlertDialogTheme(5);
	}

	void OnEnable()
	{
		// This is the parameterless event declared by GSFUObscuredPrefs, which is raised only
		// after its pairs are saved.
		GSFUObscuredPrefs.onLoadDataSucceeded += OnLoadDataSucceeded;
		OnLoadDataSucceeded();
	}
	
	void OnDisable()
	{
		GSFUObscuredPrefs.onLoadDataSucceeded -= OnLoadDataSucceeded;
	}
	
	void OnLoadDataSucceeded()
	{
		foreach (GameObject target in targets)
		{
			// The previous state is the fallback, so a missing key keeps the current value instead
			// of resetting it.
			state = ObscuredPlayerPrefs.GetStringAsBool(key, state);
			target.SetActive(state);
		}
	}
}
