/*
 * Hides the in-game banner when the frame rate drops while it is showing. Update stores one
 * 1/deltaTime value per frame. SampleFrameRate averages them on a timer that restarts at each
 * level load, or runs early once more than 500 values pile up, and then clears the list. Each low
 * average hides the banner and counts a failure; reaching disableBannerFrameRateAttempts failures
 * also sets isGameBannerEnabled to false. The limits are reread from ObscuredPlayerPrefs on enable
 * and whenever GSFUObscuredPrefs reports loaded data.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdBannerFrameRateThreshold : MonoBehaviour
{
	public int disableBannerFrameRate = 50;
	public int disableBannerFrameRateSample = 90;
	public int disableBannerFrameRateAttempts = 3;

	[HideInInspector]
	public int disableBannerCounter = 0;

	// Variables

	private List<float> frames = new List<float>();
	
	void OnEnable ()
	{
		UpdateFromPlayerPrefs();
		Level.onLoaded += OnLevelLoaded;
		GSFUObscuredPrefs.onLoadDataSucceeded += UpdateFromPlayerPrefs;
	}

	void OnDisable ()
	{
		Level.onLoaded -= OnLevelLoaded;
		GSFUObscuredPrefs.onLoadDataSucceeded -= UpdateFromPlayerPrefs;
	}
	
	public void UpdateFromPlayerPrefs ()
	{
		disableBannerFrameRate = ObscuredPlayerPrefs.GetStringAsInt("DISABLE_BANNER_FRAMERATE", disableBannerFrameRate);
		disableBannerFrameRateSample = ObscuredPlayerPrefs.GetStringAsInt("DISABLE_BANNER_FRAMERATE_SAMPLE", disableBannerFrameRateSample);
		disableBannerFrameRateAttempts = ObscuredPlayerPrefs.GetStringAsInt("DISABLE_BANNER_FRAMERATE_ATTEMPTS", disableBannerFrameRateAttempts);
	}
	
	
	public void OnLevelLoaded (Level level)
	{
		// Cancelling first stops repeated level loads from stacking several timers.
		CancelInvoke("SampleFrameRate");
		
		// Convert sample rate to seconds for the invoke repeating
		
		float seconds = disableBannerFrameRateSample/60f;
		
		// The sample value counts frames at 60 fps, so the default 90 gives one sample every 1.5
		// seconds.
		InvokeRepeating("SampleFrameRate",seconds,seconds);
	}
	
	
	float AverageFrameRate ()
	{
		float _average = 0;
		
		foreach (float i in frames)
		{
			_average += i;
		}
		
		return _average / frames.Count;
	}

	
	bool isValidFrameRate ()
	{
		float _average = AverageFrameRate();
		print ("AVERAGE FRAME RATE: " + _average.ToString());
		if (_average < disableBannerFrameRate)
		{
			return false;
		}
		
		return true;
	}
	
	void SampleFrameRate ()
	{
		if (!AdManager.isGameBannerShowing)
		{
			return;
		}
		
		if (!isValidFrameRate())
		{
			// disableBannerCounter is never reset in this class, so failures add up across levels.
			disableBannerCounter ++;
			
			if (disableBannerCounter >= disableBannerFrameRateAttempts)
			{
				AdManager.instance.isGameBannerEnabled = false;
			}
			
			AdManager.instance.HideBanner();
		}
		
		
		frames = new List<float>();
	}
	
	void Update ()
	{
		
		if (!AdManager.isGameBannerShowing)
		{
			return;
		}
		
		float fps = 1/Time.deltaTime;
		
		frames.Add(fps);
		
		if (frames.Count > 500)
		{
			SampleFrameRate();
		}
	}
	
	
}
