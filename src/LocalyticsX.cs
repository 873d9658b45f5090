/*
 * Logs each game over to Google Analytics as the event "GameOver.<mode>", with the score minus its
 * last digit as the value. It subscribes to game over only while enabled. The static methods are
 * Localytics-named entry points that other components call.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalyticsX : MonoBehaviour
{
	public static LocalyticsX instance = null;
	// Use this for initialization
	void Start ()
	{
		if(instance == null)
		{
			instance = this;
		}
	}

	void OnEnable()
	{
		GameManager.onGameOver += OnGameOver;
	}

	void OnDisable()
	{
		GameManager.onGameOver -= OnGameOver;
	}

	/// <summary>
	/// Drops the last digit: "123" becomes "12", while a one-digit score such as "7" becomes "0".
	/// </summary>
	string Trim (string v)
	{
		if(v.Length<=1)
		{
			v = "0";
		}else
		{
			v = v.TrimLastCharacter();
		}
		return v;
	}

	void OnGameOver()
	{
 		int score = GameManager.instance.Score();
		string metricsScore = Trim(score.ToString());

		string eventName = "GameOver."+GameManager.GetGameMode();
		GoogleAnalytics.instance.LogEvent(eventName, metricsScore);
	}


	// Localytics APi
	public static void tagEventWithAttributes(string eventName, Dictionary<string, string> attributes)
	{
	}

	public static void startSession(string apiKey)
	{
	}
	
	public static void endSession()
	{
	}

	public static void tagEvent(string eventName)
	{
	}

}
