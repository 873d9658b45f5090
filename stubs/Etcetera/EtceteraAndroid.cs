// Stand-in for the Etcetera plug-in on Android: the device's native alert dialog and share sheet.
using UnityEngine;

public static class EtceteraAndroid
{
	static int _alertDialogTheme = 0;

	public static void setAlertDialogTheme(int theme)
	{
		_alertDialogTheme = theme;
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Device.Show("Alert dialog (theme " + _alertDialogTheme + "): " + title + " - " + message + " [" + positiveButton + "] [" + negativeButton + "]");
	}

	public static void shareWithNativeShareIntent(string text, string subject, string chooserTitle)
	{
		Device.Show("Share sheet (" + chooserTitle + "): " + subject + " - " + text);
	}
}
