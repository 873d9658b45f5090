/// <summary>
/// The player's options, read from the settings that GameManager saves.
/// </summary>
public static class OptionManager
{
	public enum Option
	{
		SFX
	}

	public static bool Get(Option option)
	{
		return GameManager.GetSound();
	}
}
