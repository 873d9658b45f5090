// Stand-in for the Google Play Games plug-in: the signed-in player.
public class GPGPlayerInfo
{
	public string playerId;
	public string name;
}
