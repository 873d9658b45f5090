/*
 * On click, hands the four text fields to the review manager's prompt request.
 */
using UnityEngine;

public class UIButtonAskForReview : MonoBehaviour
{
    /// <summary>
    /// Unity serializes public fields, so values set in the Inspector replace these defaults.
    /// </summary>
    public string title = "Unlock all modes!";
    public string message = "Please rate this game on the STORE_NAME to unlock all modes and themes. Thank you for your support.";
    public string button1 = "Yes, rate it!";
    public string button2 = "Maybe later";
    private void OnClick()
    {
        Manager<ReviewManager>.instance.AskForReviewNow(title, message, button1, button2);
    }
}
