/// <summary>
/// The state the scripts share across scenes, and the PlayerPrefs keys they save under.
/// </summary>
public static class StaticVariables {
	public const string LevelPrefs = "LevelPrefs", Cash = "Cash", CharPrefs = "CharPrefs";

	public static int levelId = 1, CharachterId, CharacterPrice;
	public static string Gender, GenderPronoun;
	public static int TotalCoins, TotalToys, TotalCandies, PickedCoins, PickedToys, PickedCandies, ParkingCounter;
	public static bool ClotheInHand, FeederFound, onetime, OneTime, LevelComplete, addcall;
	public static bool InsideToilet, InsideBabyRoom, InsideBedRoom;

	/// <summary>
	/// Clears the per-level state when GamePlay loads; the level, character, pronouns, ad turn and
	/// price stay.
	/// </summary>
	public static void reset() {
		LevelComplete = OneTime = onetime = FeederFound = ClotheInHand = false;
		PickedCoins = PickedToys = PickedCandies = ParkingCounter = 0;
		InsideToilet = InsideBabyRoom = InsideBedRoom = false;
	}
}
