using UnityEngine;

/// <summary>
/// One level a game mode, named after its mode. Keeps the score of the game being played, runs
/// down its time limit during play and hands the score to its Leaderboard when it finishes.
/// </summary>
public class Level : MonoBehaviour {

	public delegate void OnLevelHandler(Level level);

	public static event OnLevelHandler onChanged;
	public static event OnLevelHandler onLoading;
	public static event OnLevelHandler onLoaded;
	public static event OnLevelHandler onScoreChanged;
	public static event OnLevelHandler onTimeChanged;
	public static event OnLevelHandler onTimeLimitReached;
	public static event OnLevelHandler onFinishing;
	public static event OnLevelHandler onScoreSubmitted;
	public static event OnLevelHandler onFinished;

	private static Level _current;

	/// <summary>
	/// Setting it tells onChanged, even when it is the same level.
	/// </summary>
	public static Level current {
		get { return _current; }
		set {
			_current = value;
			if (onChanged != null) {
				onChanged(value);
			}
		}
	}

	public string gameOverMessage = string.Empty;

	/// <summary>
	/// Seconds a game may last; 0 for no limit.
	/// </summary>
	public float timeLimit = 0f;

	[HideInInspector]
	public bool isTimeLimitReached = false;

	/// <summary>
	/// From 100 at the start down to 0 when the time limit is reached.
	/// </summary>
	[HideInInspector]
	public float timeRemainingPercent = 100f;

	private int score = 0;
	private float timeElapsed = 0f;
	private Leaderboard _leaderboard;

	public Leaderboard leaderboard {
		get {
			if (_leaderboard == null) {
				_leaderboard = new Leaderboard(name);
			}
			return _leaderboard;
		}
	}

	public void Load() {
		if (onLoading != null) {
			onLoading(this);
		}
		score = 0;
		timeElapsed = 0f;
		isTimeLimitReached = false;
		timeRemainingPercent = 100f;
		if (onLoaded != null) {
			onLoaded(this);
		}
	}

	public void AddScore(int points) {
		score += points;
		if (onScoreChanged != null) {
			onScoreChanged(this);
		}
	}

	/// <summary>
	/// Hands the score to the leaderboard.
	/// </summary>
	public void Finish() {
		if (onFinishing != null) {
			onFinishing(this);
		}
		leaderboard.Submit(score);
		if (onScoreSubmitted != null) {
			onScoreSubmitted(this);
		}
		if (onFinished != null) {
			onFinished(this);
		}
	}

	void Update() {
		if (current != this || timeLimit <= 0f || isTimeLimitReached || !GameManager.IsGameActive() || GameManager.IsPaused()) {
			return;
		}
		timeElapsed = Mathf.Min(timeElapsed + Time.deltaTime, timeLimit);
		timeRemainingPercent = 100f * (timeLimit - timeElapsed) / timeLimit;
		if (onTimeChanged != null) {
			onTimeChanged(this);
		}
		if (timeElapsed >= timeLimit) {
			isTimeLimitReached = true;
			if (onTimeLimitReached != null) {
				onTimeLimitReached(this);
			}
		}
	}

	public int Score() { return score; }
	public int BestScore() { return leaderboard.Best(); }
	public int LastScore() { return leaderboard.Last(); }
	public float AverageScore() { return leaderboard.Average(); }

	public string PrettyScore() { return Pretty(Score()); }
	public string PrettyBestScore() { return Pretty(BestScore()); }
	public string PrettyLastScore() { return Pretty(LastScore()); }

	/// <summary>
	/// With thousands separators; "#,##" prints nothing for zero, so zero is "0".
	/// </summary>
	private static string Pretty(int value) {
		return value == 0 ? "0" : value.ToString("#,##");
	}
}
