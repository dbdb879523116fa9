/// <summary>
/// Flags shared between scripts and scenes.
/// </summary>
public static class AppController {

	/// <summary>
	/// The level that PlayAgain on the results screen replays.
	/// </summary>
	public static string gamePlayScene;
	public static bool isDialogue;
	/// <summary>
	/// The main menu shows its interstitial once a session, then clears this.
	/// </summary>
	public static bool chartBoostMainMenu = true;
	public static float AdTimer;
	/// <summary>
	/// The coins of the store button pressed last, granted when its purchase succeeds.
	/// </summary>
	public static int inAppCoinsAdded;
}
