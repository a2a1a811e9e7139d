/// <summary>
/// The level chosen in the menu, carried over to the level scene: its rooms and items as strings,
/// type, difficulty, mode, campaign number and whether the brutal DLC is owned.
/// </summary>
public static class LevelData {

	public static string LevelBuildingData;
	public static string LevelItemsData;
	public static int LevelType;
	public static int LevelDifficulty;
	public static int LevelMode;
	public static int CampaignLevel;
	public static bool BrutalMode;

}
