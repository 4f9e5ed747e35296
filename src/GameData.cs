/// <summary>
/// Shared static game state: store and distribution flags, the running character trial, and
/// tutorial, pause, rating, coin and threat flags.
/// </summary>
public static class GameData
{
    public static bool CompileForAmazon = AVAppConstants.CompileForAmazonAppStore;
    public static bool IsWebDistro = false;

    public static bool InTrial;
    public static string TrialCharacter;
    public static int TrialCount;

    public static bool InControlsTutorial;
    public static bool IsPaused;
    public static bool ShowRate;
    public static bool CoinDoubler;
    public static int threatLevel;
}
