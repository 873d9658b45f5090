using UnityEngine;
using Prime31;

public class UIAdMobOffset : MonoBehaviour
{
	public Transform target;
	public UIRoot uiRoot;

	// Use this for initialization
	void Start ()
	{
		if (target == null)
		{
			target = transform;
		}

		OnUpdateOffset();
	}

	void OnEnable ()
	{
		AdManager.onShowBanner += OnUpdateOffset;
		AdManager.onHideBanner += OnUpdateOffset;
		AdMob.receivedAdEvent += OnReceivedAdEvent;
		OnUpdateOffset();
	}

	void OnDisable ()
	{
		AdManager.onShowBanner -= OnUpdateOffset;
		AdManager.onHideBanner -= OnUpdateOffset;
		AdMob.receivedAdEvent -= OnReceivedAdEvent;
	}

	void OnReceivedAdEvent ()
	{
		OnUpdateOffset();
	}

	void OnUpdateOffset ()
	{
		if (target == null)
		{
			return;
		}
		
		if (AdManager.isBannerShowing)
		{
			float _offset = GetBannerOffset();
			target.SetLocalY(_offset);
		}else
		{
			target.SetLocalY(0);
		}
	}

	public float GetBannerOffset ()
	{
		//First we gather the size of the AdMob banner
		float _adMobHeight = 0f;
		
		#if UNITY_ANDROID
		_adMobHeight = AdMobAndroid.getAdViewHeight();
		#endif

		float _screenHeight = Screen.height;

		//Next we get the screen height as well
		float _activeScreenHeight = 720;

		if (uiRoot != null)
		{
			_activeScreenHeight = uiRoot.activeHeight;
		}

		//The screen and the active height our not the same, so we will need to adjust the _adMobHeight to the actual hight of the active height
		float _screenRatio = _screenHeight / _adMobHeight;
		float _offsetY = _activeScreenHeight / _screenRatio;
		return _offsetY;
	}



}
