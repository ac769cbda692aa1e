/*
 * Distinguishes a regular win from a forced one.
 */
namespace Game
{
	public enum WinnerType : int
	{
		Regular,
		Forced,
	}
}
