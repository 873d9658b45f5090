using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The jumper. While a game is active it bounces on the trampoline under gravity; a held flip
/// button turns it in the air, and each landing is rated by how upright it comes down.
/// </summary>
public class Player : MonoBehaviour {

	public enum FlipDirection {
		Back,
		Front
	}

	public delegate void OnJumpHandler(JumpInfo jumpInfo);
	public delegate void OnJumpLandedHandler(JumpInfo jumpInfo);
	public delegate void OnFlipHandler(int flips);
	public delegate void OnUpdateLivesHandler();
	public delegate void OnUpdateArcadeJumpsHandler();

	public static event OnJumpHandler onJump;
	public static event OnJumpLandedHandler onJumpLanded;
	public static event OnFlipHandler onFlip;
	public static event OnUpdateLivesHandler onUpdateLives;
	public static event OnUpdateArcadeJumpsHandler onUpdateArcadeJumps;

	public static Player instance;

	/// <summary>
	/// Saved totals of all games.
	/// </summary>
	public static int maxHeight;
	public static int totalBackFlips;
	public static int totalFrontFlips;

	public float gravity = 20f;
	/// <summary>
	/// The first bounce of a game starts at jumpSpeed; each bounce adds jumpSpeedStep up to
	/// maxJumpSpeed.
	/// </summary>
	public float jumpSpeed = 14f;
	public float jumpSpeedStep = 2f;
	public float maxJumpSpeed = 26f;
	/// <summary>
	/// Degrees a second while a flip button is held.
	/// </summary>
	public float flipSpeed = 540f;
	/// <summary>
	/// Each 15 degrees off upright costs one star; past 75 degrees the landing is wrong.
	/// </summary>
	public float ratingStep = 15f;
	public int arcadeLives = 3;
	public int arcadeTargets = 3;

	[HideInInspector]
	public Vector3 moveDirection;

	private float speed;
	private float launchSpeed;
	private float angle;
	private int flipsCounted;
	private bool holding;
	private FlipDirection holdDirection;
	private int lives;
	private List<JumpInfo> arcadeJumps = new List<JumpInfo>();
	private JumpInfo previousArcadeJump;

	void Awake() {
		instance = this;
		LoadStats();
	}

	void OnEnable() {
		Level.onLoading += OnGameStart;
		GameManager.onGameResetAfter += LoadStats;
	}

	void OnDisable() {
		Level.onLoading -= OnGameStart;
		GameManager.onGameResetAfter -= LoadStats;
	}

	void LoadStats() {
		maxHeight = PlayerPrefs.GetInt("Player.maxHeight", 0);
		totalBackFlips = PlayerPrefs.GetInt("Player.totalBackFlips", 0);
		totalFrontFlips = PlayerPrefs.GetInt("Player.totalFrontFlips", 0);
	}

	void SaveStats() {
		PlayerPrefs.SetInt("Player.maxHeight", maxHeight);
		PlayerPrefs.SetInt("Player.totalBackFlips", totalBackFlips);
		PlayerPrefs.SetInt("Player.totalFrontFlips", totalFrontFlips);
	}

	/// <summary>
	/// Everything starts again at each game start, as the level loads, before the game's screen
	/// shows.
	/// </summary>
	void OnGameStart(Level level) {
		transform.SetLocalY(0f);
		launchSpeed = jumpSpeed;
		speed = launchSpeed;
		angle = 0f;
		flipsCounted = 0;
		lives = arcadeLives;
		previousArcadeJump = null;
		arcadeJumps = new List<JumpInfo>();
		while (arcadeJumps.Count < arcadeTargets) {
			arcadeJumps.Add(NewTarget());
		}
		if (onUpdateLives != null) {
			onUpdateLives();
		}
		if (onUpdateArcadeJumps != null) {
			onUpdateArcadeJumps();
		}
	}

	JumpInfo NewTarget() {
		JumpInfo target = new JumpInfo();
		target.flips = Random.Range(1, 3);
		target.isBackFlip = Random.Range(0, 2) == 0;
		return target;
	}

	void FixedUpdate() {
		if (!GameManager.IsGameActive() || GameManager.IsPaused()) {
			return;
		}
		float dt = Time.deltaTime;
		speed -= gravity * dt;
		moveDirection = new Vector3(0f, speed, 0f);
		float y = transform.localPosition.y + speed * dt;

		if (holding && y > 0f) {
			angle += (holdDirection == FlipDirection.Back ? flipSpeed : -flipSpeed) * dt;
			int flips = (int)(Mathf.Abs(angle) / 360f);
			if (flips > flipsCounted) {
				flipsCounted = flips;
				if (onFlip != null) {
					onFlip(flips);
				}
			}
		}
		transform.localEulerAngles = new Vector3(0f, 0f, angle);

		if (y <= 0f && speed < 0f) {
			transform.SetLocalY(0f);
			launchSpeed = Mathf.Min(maxJumpSpeed, launchSpeed + jumpSpeedStep);
			speed = launchSpeed;
			Land();
		} else {
			transform.SetLocalY(y);
			if (Height() > maxHeight) {
				maxHeight = Height();
			}
		}
	}

	/// <summary>
	/// Rates the landing, scores it and raises onJumpLanded, then onJump; a wrong landing ends a
	/// Freestyle game and costs an Arcade life.
	/// </summary>
	void Land() {
		JumpInfo jump = Rate(angle, ratingStep);
		angle = 0f;
		flipsCounted = 0;
		transform.localEulerAngles = Vector3.zero;

		if (!jump.isWrongFlip) {
			if (jump.isBackFlip) {
				totalBackFlips += jump.flips;
			} else {
				totalFrontFlips += jump.flips;
			}
		}
		SaveStats();
		if (jump.points > 0) {
			Level.current.AddScore(jump.points);
		}

		if (GameManager.IsGameModeArcade()) {
			if (jump.isWrongFlip) {
				lives--;
				if (onUpdateLives != null) {
					onUpdateLives();
				}
			} else if (arcadeJumps.Count > 0 && arcadeJumps[0].flips == jump.flips && arcadeJumps[0].isBackFlip == jump.isBackFlip) {
				previousArcadeJump = arcadeJumps[0];
				arcadeJumps.RemoveAt(0);
				arcadeJumps.Add(NewTarget());
				if (onUpdateArcadeJumps != null) {
					onUpdateArcadeJumps();
				}
			}
		}

		if (onJumpLanded != null) {
			onJumpLanded(jump);
		}
		if (onJump != null) {
			onJump(jump);
		}

		if (jump.isWrongFlip) {
			if (GameManager.GetVibrate()) {
				Handheld.Vibrate();
			}
			if (GameManager.IsGameModeClassic() || (GameManager.IsGameModeArcade() && lives <= 0)) {
				GameManager.GameOver();
			}
		}
	}

	/// <summary>
	/// The landing for a turn of the given degrees (back positive): the nearest whole flips, and
	/// one star less for each step off upright. Points are flips times stars.
	/// </summary>
	static JumpInfo Rate(float degrees, float step) {
		JumpInfo jump = new JumpInfo();
		float turned = Mathf.Abs(degrees);
		jump.flips = Mathf.RoundToInt(turned / 360f);
		jump.isBackFlip = degrees >= 0f;
		float off = Mathf.Abs(turned - jump.flips * 360f);
		if (off > step * 5f) {
			jump.isWrongFlip = true;
			jump.rating = -1;
		} else if (jump.flips == 0) {
			jump.rating = 0;
		} else {
			jump.rating = Mathf.Clamp(5 - (int)(off / step), 1, 5);
		}
		jump.points = jump.isWrongFlip ? 0 : jump.flips * jump.rating;
		return jump;
	}

	/// <summary>
	/// Held while the button is down.
	/// </summary>
	public void Flip(FlipDirection direction, bool press) {
		if (press) {
			holding = true;
			holdDirection = direction;
		} else if (holdDirection == direction) {
			holding = false;
		}
	}

	public int Height() {
		return Mathf.FloorToInt(transform.localPosition.y);
	}

	public int Lives() {
		return lives;
	}

	public List<JumpInfo> ArcadeJumps() {
		return arcadeJumps;
	}

	public JumpInfo PreviousArcadeJump() {
		return previousArcadeJump;
	}
}
