/// <summary>
/// Holds one leaderboard's name and its id on each store platform.
/// </summary>
public class AVLeaderboardID
{
	public string Name;

	public string iOSID;
	public string AndroidID;
	public string AmazonID;
}
