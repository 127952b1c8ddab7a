/// <summary>
/// Holds one leaderboard id as a const string, which the compiler inlines wherever it is
/// referenced.
/// </summary>
public static class GPGSIds
{
	public const string hl = "YOUR_LEADERBOARD_ID";
}
