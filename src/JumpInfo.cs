/// <summary>
/// One jump: a target in Arcade, or how a landing went.
/// </summary>
public class JumpInfo {
	public int flips;
	public bool isBackFlip;
	/// <summary>
	/// 5 (perfect) down to 1; 0 for a bounce with no turn; -1 for a wrong landing.
	/// </summary>
	public int rating;
	public int points;
	public bool isWrongFlip;
}
