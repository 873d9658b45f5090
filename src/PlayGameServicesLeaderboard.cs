/*
 * Caches one leaderboard's player ids, names and scores in PlayerPrefs, keyed by leaderboard id
 * and time scope. The constructor only records the pair. reload, or setLeaderboard and its two
 * wrappers, loads the three lists for the current pair. Each setter replaces one list in memory
 * and writes it at once. The indexed getters return null or -1 past the end of their list.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlayGameServicesLeaderboard
{
	string _leaderboardId;
	LeaderboardTimeScope _timeScope;
	List<int> _playerScores = new List<int>();
	List<string> _playerIds = new List<string>();
	List<string> _playerNames = new List<string>();

	public PlayGameServicesLeaderboard (string leaderboardId, LeaderboardTimeScope timeScope)
	{
		_timeScope = timeScope;
		_leaderboardId = leaderboardId;
	}

	public string LeaderboardId() { return _leaderboardId; }
	public LeaderboardTimeScope TimeScope() { return _timeScope; }

	/// <summary>
	/// Counts ids only; the names and scores lists can have different lengths.
	/// </summary>
	public int Count()
	{
		return _playerIds.Count;
	}

	/// <summary>
	/// Removes the stored keys for the current pair but leaves the in-memory lists as they are
	/// until the next reload or set.
	/// </summary>
	public void delete()
	{
		PlayerPrefs.DeleteKey(getKey("ids"));
		PlayerPrefs.DeleteKey(getKey("names"));
		PlayerPrefs.DeleteKey(getKey("scores"));
	}

	public void reload()
	{
		_playerIds = PlayerPrefsX.GetStringList(getKey("ids"), string.Empty, 10);
		_playerScores = PlayerPrefsX.GetIntList(getKey("scores"), -1, 10);
		_playerNames = PlayerPrefsX.GetStringList(getKey("names"), string.Empty, 10);
	}

	public void setPlayerIds(List<string> playerIds)
	{
		_playerIds = playerIds;
		PlayerPrefsX.SetStringList(getKey("ids"), _playerIds);
	}

	public List<string> getPlayerIds()
	{
		return _playerIds;
	}

	public List<string> getPlayerNames()
	{
		return _playerNames;
	}

	public void setPlayerNames(List<string> playerNames)
	{
		_playerNames = playerNames;
		PlayerPrefsX.SetStringList(getKey("names"), _playerNames);
	}

	public void setPlayerScores(List<int> playerScores)
	{
		_playerScores = playerScores;
		PlayerPrefsX.SetIntList(getKey("scores"), _playerScores);
	}

	public string getPlayerId(int index)
	{
		if(_playerIds != null && _playerIds.Count > index)
		{
			return _playerIds[index];
		}
		return null;
	}
	
	public int getPlayerScore(int index)
	{
		if(_playerScores != null && _playerScores.Count > index)
		{
			return _playerScores[index];
		}
		return -1;
	}
	
	public string getPlayerName(int index)
	{
		if(_playerNames != null && _playerNames.Count > index)
		{
			return _playerNames[index];
		}
		return null;
	}

	public void setCurrentLeaderboard(string leaderboardId)
	{
		setLeaderboard (leaderboardId, _timeScope);
	}

	public void setCurrentTimeScope(LeaderboardTimeScope timeScope)
	{
		setLeaderboard (_leaderboardId, timeScope);
	}

	public void setLeaderboard(string leaderboardId, LeaderboardTimeScope timeScope)
	{
		_timeScope = timeScope;
		_leaderboardId = leaderboardId;
		reload();
	}

	public string getKey(string valueScope)
	{
		return getKey (_leaderboardId, _timeScope.ToString(), valueScope);

	}

	/// <summary>
	/// Example: leaderboard "lb1" with valueScope "ids" gives
	/// "PlayGameService.Leaderboard.lb1.&lt;time scope name&gt;.ids", so each pair and each list
	/// gets its own key.
	/// </summary>
	public string getKey(string leaderboardId, string timeScope, string valueScope)
	{
		return "PlayGameService.Leaderboard." + leaderboardId + "." + timeScope + "." + valueScope;
	}
}
