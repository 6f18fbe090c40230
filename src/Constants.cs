public static class Constants
{
	// Set by the menus before the gameplay scene loads: 1 water, 2 jungle, 3 knight, 4 boat.
	public static int scenetoload;
	public static int CurrentLevel;
	public static int CurrentMode;
	public static int CurrentCharacter;
	public static bool modeSpecificCharacterSelection;
	public static bool ModeSelectedCharacters;
	public static string modeSelectedCharacterName;

	// Boat rounds: the index into GameManager.Players of the vehicle driven now, and the one each
	// boat level starts with.
	public static int activePlayer;
	public static int[] startingPlayerPerLevel = new int[20];

	public static int rateUsManagerShowingLevel = 2;

	public static int Score;
	public static int totalHealth;
	public static bool isParkingComplete;
	public static bool isGameOver;
	public static bool isGamePause;
	public static bool isCameraAnimation;
	public static float steeringInput;
	public static float reverseInput;
	public static float brakeInput;
	public static int gearInput;
	public static float accelInput;
	public static float LevelPlayTime;
}
