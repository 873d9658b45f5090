/*
 * On Start, sets the localisation language to the device language if validLanguages lists it, and
 * to English otherwise, so a French device gets English.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalizationX : MonoBehaviour {

	List<string> validLanguages = new List<string>()
	{"English"};
	
	void Start ()
	{
		string deviceLanguage = Application.systemLanguage.ToString();
		if(validLanguages.Contains(deviceLanguage))
		{
			Localization.instance.currentLanguage = deviceLanguage;
		}else
		{
			Localization.instance.currentLanguage = "English";
		}
	}
}
