/// <summary>
/// Holds the Fade direction enum and the PlayerPrefs key under which the game's unlocked state is
/// saved.
/// </summary>
public class Flags {
	public enum Fade { In, Out }

	public const string saveId_gameUnlocked = "gameUnlocked";
}
