/*
 * Opens the share dialog through the SocialManager instance when the object is clicked.
 */
using UnityEngine;

public class UIButtonShare : MonoBehaviour {

	void Start () {
	
	}

	void OnClick(){
		Manager<SocialManager>.instance.ShareDialog();
	}

}
