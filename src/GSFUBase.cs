using UnityEngine;
using System;
using System.Collections;
using LitJson;

[System.Serializable]
public class GSFUData
{
	public string url;
    public string sheetKey;
    public string sheetName;

    public string GetDataUrl()
    {
        return url + "?ssid=" + sheetKey + "&sheet=" + sheetName + "&action=GetData";
    }

    public string SetDataUrl(string key, string value)
    {
        return url + "?ssid=" + sheetKey + "&sheet=" + sheetName + "&action=SetData&key=" + Uri.EscapeDataString(key) + "&value=" + Uri.EscapeDataString(value);
    }
}

public class GSFUBase : MonoBehaviour
{
    public GSFUData appleWebApp, androidWebApp;
	public float maxWaitTime = 10f;
	public bool loadOnApplicationPause, loadOnStart = true;

	private bool loading = false;
	private string currentStatus;
	private LitJson.JsonData[] ssObjects;

	public delegate void OnLoadDataSucceededHandler(LitJson.JsonData[] ssObjects);
	public static event OnLoadDataSucceededHandler onLoadDataSucceeded;
	public delegate void OnLoadDataFailedHandler(String error);
	public static event OnLoadDataFailedHandler onLoadDataFailed;
	public delegate void OnSendDataSucceededHandler();
	public static event OnSendDataSucceededHandler onSendDataSucceeded;
	public delegate void OnSendDataFailedHandler(String error);
	public static event OnSendDataFailedHandler onSendDataFailed;

    void Start()
    {
		loading = false;
		currentStatus = "Offline";
		if(loadOnStart)
            LoadData();
    }

	void OnApplicationPause(bool state)
	{
		if(!state)
			if(loadOnApplicationPause)
				LoadData();
	}

	public string LoadUrl()
	{
		#if UNITY_EDITOR
		return appleWebApp.GetDataUrl();
		#elif UNITY_IPHONE
        return appleWebApp.GetDataUrl();
		#elif UNITY_ANDROID
		return androidWebApp.GetDataUrl();
		#else
		return appleWebApp.GetDataUrl();
		#endif
	}

    public void LoadData()
    {
		if(loading)
			return;

		loading = true;
        StartCoroutine(_LoadData());
    }

    IEnumerator _LoadData()
    {
		string connectionString = LoadUrl();
		if(Debug.isDebugBuild)
			Debug.Log("GSFU: Connecting to webapp url: " + connectionString);
        WWW www = new WWW(connectionString);
		float elapsedTime = 0.0f;
		currentStatus = "Stablishing Connection... ";

		while(!www.isDone)
        {
            elapsedTime += Time.deltaTime;
			if(elapsedTime >= maxWaitTime)
			{
				OnLoadDataFailed("Max wait time reached, connection aborted.");
				yield break;
			}
            yield return null;         
        }

        if ( !www.isDone || !string.IsNullOrEmpty(www.error) )
        {
			OnLoadDataFailed("Connection error after" +elapsedTime+ "seconds: " + www.error);
            yield break;
        }

		string response = www.text;
		if(Debug.isDebugBuild)
			Debug.Log("GSFU: Load Time: " + elapsedTime);
		if(Debug.isDebugBuild)
			Debug.Log("GSFU: Response: " + response);

		currentStatus = "Connection stablished, parsing data...";

		if(response == "\"Incorrect Password.\"")
		{
			OnLoadDataFailed("Connection error: Incorrect Password.");
			yield break;
		}

		try
		{
			ssObjects = JsonMapper.ToObject<JsonData[]>(response);
		}
		catch
		{
			OnLoadDataFailed("Data error: could not parse retrieved data as json.");
			yield break;
		}

        currentStatus = "Data Successfully Retrieved!";
		loading = false;
        OnLoadDataSucceeded(ssObjects);
    }

	public virtual void OnLoadDataSucceeded(LitJson.JsonData[] ssObjects)
	{
		_OnLoadDataSucceeded(ssObjects);
	}

	public void _OnLoadDataSucceeded(LitJson.JsonData[] ssObjects)
	{
		if(onLoadDataSucceeded != null)
		{
			onLoadDataSucceeded(ssObjects);
		}
	}

	public virtual void OnLoadDataFailed(String e)
	{
		_OnLoadDataFailed(e);
	}

	public void _OnLoadDataFailed(String e)
	{
		currentStatus = e;
		Debug.LogError(e);
		loading = false;
		if(onLoadDataFailed != null)
		{
			onLoadDataFailed(e);
		}
	}
	
	public string SetUrl(string key, string value)
	{
		#if UNITY_EDITOR
        return appleWebApp.SetDataUrl(key, value);
		#elif UNITY_IPHONE
		return appleWebApp.SetDataUrl(key, value);
		#elif UNITY_ANDROID
        return androidWebApp.SetDataUrl(key, value);
		#else
		return appleWebApp.SetDataUrl(key, value);
		#endif
	}
	
	public void SaveData(string key, string value)
	{
		StartCoroutine(_SendData(key, value));
	}

	IEnumerator _SendData(string key, string value)
	{
		String connectionString = SetUrl(key, value);
		WWW www = new WWW(connectionString);

		float elapsedTime = 0.0f;

		while(!www.isDone)
		{
			elapsedTime += Time.deltaTime;
			if(elapsedTime >= maxWaitTime)
			{
				OnSendDataFailed("Max wait time reached, connection aborted.");
				yield break;
			}
			yield return null;
		}
		
		if ( !www.isDone || !string.IsNullOrEmpty(www.error) )
		{
			OnSendDataFailed("Connection error after" +elapsedTime+ "seconds: " + www.error);
			yield break;
		}
		
		string response = www.text;

		if(response.Contains("Incorrect Password"))
		{
			OnSendDataFailed("Connection error: Incorrect Password.");
			yield break;
		}

		if (response.Contains ("RCVD OK")) 
		{
			if(onSendDataSucceeded != null)
			{
				onSendDataSucceeded();
			}
			yield break;
		}

		OnSendDataFailed("Data error: unexpected response: " + response);
	}

	public void OnSendDataFailed(String e)
	{
		currentStatus = e;
		Debug.LogError(e);
		if(onSendDataFailed != null)
		{
			onSendDataFailed(e);
		}
	}
}
