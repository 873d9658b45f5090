using UnityEngine;

/// <summary>
/// Shows the device's review prompt.
/// </summary>
public class ReviewManager : Manager<ReviewManager>
{
	public string storeName = "Google Play";

	/// <summary>
	/// STORE_NAME in the texts becomes the store's name.
	/// </summary>
	public void AskForReviewNow(string title, string message, string button1, string button2)
	{
		EtceteraAndroid.showAlert(title, message.Replace("STORE_NAME", storeName), button1, button2);
	}
}
