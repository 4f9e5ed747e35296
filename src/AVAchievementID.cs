public class AVAchievementID
{
	public enum AchievementType
	{
		GetPoints,
		UnlockCharacters,
		SmashPoliceCars,
		SmashSwatVans,
		SmashTanks,
		SmashHelicopters,
		SmashIceCreamTrucks
	}

	public string Name;

	public string iOSID;
	public string AndroidID;
	public string AmazonID;

	public bool OneRun;
	public float Goal;
	public AchievementType Type;
}
