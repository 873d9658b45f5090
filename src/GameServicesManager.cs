using UnityEngine;

/// <summary>
/// Opens the service's achievements and leaderboards the way UIManager does: at once when signed
/// in, else after the sign-in screen.
/// </summary>
public class GameServicesManager : Manager<GameServicesManager>
{
	public void ShowAcheievements()
	{
		UIManager.instance.ShowUI(UIManager.UI.Achievements);
	}

	public void ShowLeaderboards()
	{
		UIManager.instance.ShowUI(UIManager.UI.Leaderboards);
	}
}
