/*
 * Sets the sibling UISprite's sprite name to the name of the textureAndroid asset on start and on
 * every enable.
 */
using UnityEngine;

public class UISpritePlatform : MonoBehaviour {
	
	public Texture textureIOS;
	
	public Texture textureAndroid;

	void Start () {
		UpdateLabel();
	}
	void OnEnable () {
		UpdateLabel();
	}

	void UpdateLabel () {
		UISprite sprite = GetComponent<UISprite>();

		sprite.spriteName = textureAndroid.name;

			
	}

}
