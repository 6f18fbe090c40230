/*
 * Each test builds a fresh gameplay scene, sets up Constants or PlayerPrefs, sends Awake and
 * Start, and then checks what the round start or a later message left in the scene, in Constants
 * and in the singletons. Build clears the scene, the Resources and the PlayerPrefs, but not
 * Constants. Any Constants value a test changes is therefore either overwritten by the round start
 * or reset in a finally block.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameManagerTests
{
	/// <summary>
	/// Matches a whole object name, so a clone is looked for by its prefab path plus "(Clone)".
	/// </summary>
	static bool Spawned (string name)
	{
		return Engine.scene.Exists (o => o.name == name);
	}

	/// <summary>
	/// The level clone name is the folder plus "/Level0" plus the level number, so level 3 gives
	/// Level03 and level 12 gives Level012.
	/// </summary>
	[Theory]
	[InlineData (1, 3, "WaterLevels/Level03(Clone)", -222.15f, 4.858f, 0.34f)]
	[InlineData (2, 0, "JungleLevels/Level00(Clone)", 0.02731514f, 2.253f, -0.15f)]
	[InlineData (3, 12, "KnightLevels/Level012(Clone)", -223.8f, 4.88f, 0.16f)]
	public void RoundStartSpawnsTheLevelResetsTheValuesAndPlacesThePlayer (int scene, int level, string levelClone, float x, float y, float z)
	{
		// Character 2 gives the player02 prefab that is expected to be cloned below.
		GameplayScene.Build (scene, level, 2);
		// Left over from a previous round.
		Constants.Score = 40;
		Constants.totalHealth = 1;
		Constants.gearInput = 0;
		Constants.accelInput = 1;
		Constants.isGameOver = true;
		Constants.isCameraAnimation = false;
		// Play runs after the stale values are set, so each assertion below checks that the round
		// start overwrote them.
		GameplayScene.Play ();

		Assert.True (Spawned ("Character/player02(Clone)"));
		Assert.True (Spawned (levelClone));
		Transform player = GameObject.FindGameObjectWithTag ("Player").transform;
		// Vector3 does not override Equals, so the coordinates are compared field by field with no
		// tolerance.
		Assert.Equal (new Vector3 (x, y, z), player.position);
		Assert.Equal (new Vector3 (0, 90, 0), player.eulerAngles);
		Assert.Equal (0, Constants.Score);
		Assert.Equal (3, Constants.totalHealth);
		Assert.Equal (3, HealthHearts.Instance.hearts);
		Assert.Equal (1, Constants.gearInput);
		Assert.Equal (0, Constants.accelInput);
		Assert.False (Constants.isGameOver);
		Assert.True (Constants.isCameraAnimation);
		AudioSource music = AudioManager.Instance.GetComponent<AudioSource> ();
		Assert.Equal ("Music", music.clip.name);
		Assert.True (music.isPlaying);
		Assert.True (AdsManager.Instance.adsRequested);
	}

	/// <summary>
	/// With CurrentMode 1, character 2 and the name Racer, the first case expects player12, the
	/// second Racer and the third the default player02.
	/// </summary>
	[Theory]
	[InlineData (true, true, "Character/player12(Clone)")]
	[InlineData (false, true, "Character/Racer(Clone)")]
	[InlineData (false, false, "Character/player02(Clone)")]
	public void CharacterChoiceFollowsTheFirstSelectionFlagThatIsSet (bool modeSpecific, bool modeSelected, string character)
	{
		GameplayScene.Build (1, 0, 2);
		// The extra prefabs are added after Build, because its Engine.Clear would wipe them. Asset
		// also takes them out of the scene, so only clones count below.
		GameplayScene.Asset ("Character/player12").tag = "Player";
		GameplayScene.Asset ("Character/Racer").tag = "Player";
		Constants.CurrentMode = 1;
		Constants.modeSelectedCharacterName = "Racer";
		Constants.modeSpecificCharacterSelection = modeSpecific;
		Constants.ModeSelectedCharacters = modeSelected;
		// The flags are static, so the finally block resets them even if Play throws and keeps
		// them from reaching later tests.
		try {
			GameplayScene.Play ();
		} finally {
			Constants.modeSpecificCharacterSelection = false;
			Constants.ModeSelectedCharacters = false;
		}

		// Exactly one character clone must exist, and it must be the expected one.
		Assert.Equal (new [] { character }, Engine.scene.Where (o => o.name.StartsWith ("Character/")).Select (o => o.name));
	}

	[Fact]
	public void BoatRoundSwitchesOnTheLevelsStartingVehicleAtTheBoatStartPoint ()
	{
		GameManager manager = GameplayScene.Build (4, 18, 1);
		// Build leaves this array alone, so it is set before Play; index 1 makes vehicle 2 the
		// starting vehicle of level 18.
		Constants.startingPlayerPerLevel [18] = 1;
		try {
			GameplayScene.Play ();
		} finally {
			Constants.startingPlayerPerLevel [18] = 0;
		}

		Assert.Equal (new [] { false, true, false }, manager.Players.Select (p => p.activeSelf));
		Assert.True (Spawned ("BoatLevels/Level018(Clone)"));
		// In a boat round the vehicle is driven, so no character clone may be spawned.
		Assert.DoesNotContain (Engine.scene, o => o.name.StartsWith ("Character/"));
		Assert.Equal (new Vector3 (-230.3f, 4.858f, 0.34f), manager.Players [1].transform.position);
		Assert.Equal (new Vector3 (0, 90, 0), manager.Players [1].transform.eulerAngles);
	}

	[Fact]
	public void SwapPlayerPutsTheNewVehicleWhereTheOldOneWasAndSpawnsTheEffect ()
	{
		GameManager manager = GameplayScene.Build (4, 0, 1);
		GameplayScene.Play ();
		// The speeds are set after Play, so the swap is what has to carry them over.
		manager.Players [0].GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 12);
		// Vehicle 2 was swapped out while it moved.
		manager.Players [1].GetComponent<Rigidbody> ().velocity = new Vector3 (5, 0, 0);
		manager.gameObject.SendMessage ("SwapPlayer", 2);

		Assert.Equal (new [] { false, true, false }, manager.Players.Select (p => p.activeSelf));
		Assert.Equal (1, Constants.activePlayer);
		// Vehicle 2 is expected at vehicle 1's boat start, and the ice effect one unit further
		// along x, at -176.214.
		Assert.Equal (new Vector3 (-177.214f, 4, 0.34f), manager.Players [1].transform.position);
		Assert.Equal (new Vector3 (0, 90, 0), manager.Players [1].transform.eulerAngles);
		// Vehicle 1's (0, 0, 12) replaces vehicle 2's own (5, 0, 0).
		Assert.Equal (new Vector3 (0, 0, 12), manager.Players [1].GetComponent<Rigidbody> ().velocity);
		Assert.Equal (new Vector3 (-176.214f, 4, 0.34f), Engine.scene.Find (o => o.name == "FXIce(Clone)").transform.position);
	}

	/// <summary>
	/// Constants sets the prompt level to 2, and a RateUs value of 1 means the player has already
	/// rated. So only level 2 with no rating gives the prompt.
	/// </summary>
	[Theory]
	[InlineData (2, 0, true)]
	[InlineData (2, 1, false)]
	[InlineData (3, 0, false)]
	public void RateUsPromptSpawnsOnItsLevelUntilThePlayerHasRated (int level, int rateUs, bool spawned)
	{
		GameplayScene.Build (1, level, 1);
		// This is set after Build, because Build clears PlayerPrefs.
		PlayerPrefs.SetInt ("RateUs", rateUs);
		GameplayScene.Play ();

		Assert.Equal (spawned, Spawned ("Menu/RateUsMenu(Clone)"));
	}

	[Fact]
	public void HideAndShowHudMenuAreHarmlessWhenRepeated ()
	{
		GameplayScene.Build (1, 0, 1);
		GameplayScene.Play ();
		// The HUD is found before the first hide, since inactive objects cannot be found by tag.
		GameObject hud = GameObject.FindGameObjectWithTag ("HudMenu");

		GameManager.Instance.HideHudMenu ();
		GameManager.Instance.HideHudMenu ();
		Assert.False (hud.activeSelf);
		GameManager.Instance.ShowHudMenu ();
		GameManager.Instance.ShowHudMenu ();
		Assert.True (hud.activeSelf);
	}

	[Fact]
	public void DescriptionPopupSpawnsThroughSendMessage ()
	{
		GameManager manager = GameplayScene.Build (1, 0, 1);
		GameplayScene.Play ();
		// With the default RequireReceiver, a missing method would only print an error; the test
		// fails through the assertion instead.
		manager.gameObject.SendMessage ("InstanstiateDescriptionPopup");

		Assert.True (Spawned ("Description(Clone)"));
	}
}
