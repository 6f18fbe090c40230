/*
 * Runs one round from the command line: it builds the gameplay scene from the three numbers, sends
 * Awake and then Start to every object, and prints what the round start left in Constants, the
 * singletons and the scene. In a boat round it also sets a speed on the active vehicle, sends
 * SwapPlayer with 2 to the manager and prints the vehicle that is then active. It then toggles the
 * HUD through GameManager and asks for the description popup by SendMessage. Build must run before
 * Play, and Play before any read, because the shown Instance fields are only set in Awake.
 */
using System;
using System.Linq;
using UnityEngine;

// Starts a round: scene (1 water, 2 jungle, 3 knight, 4 boat), level and character, as the menus
// pick them.
public static class Program
{
	public static void Main (string[] args)
	{
		// Any count but three prints the usage line and exits with code 2 before anything is
		// built.
		if (args.Length != 3) {
			Console.Error.WriteLine ("usage: dotnet run --project example -- <scene 1-4> <level> <character>");
			Environment.Exit (2);
		}
		// int.Parse throws FormatException on text that is not a number; Build only copies the
		// values into Constants, so range checks are left to later code.
		GameManager manager = GameplayScene.Build (int.Parse (args [0]), int.Parse (args [1]), int.Parse (args [2]));
		GameplayScene.Play ();

		Console.WriteLine ("Round: scene " + Constants.scenetoload + ", level " + Constants.CurrentLevel + ", character " + Constants.CurrentCharacter);
		Console.WriteLine ("Spawned: " + Spawned ());
		// The first active object tagged Player is used. The vehicles are created in Build before
		// any clone is spawned, so in a boat round a switched-on vehicle is found ahead of any
		// character clone. In other rounds all vehicles stay inactive, so the character clone is
		// found.
		Transform player = GameObject.FindGameObjectWithTag ("Player").transform;
		Console.WriteLine ("Player: " + player.gameObject.name + " at " + player.position + " facing " + player.eulerAngles);
		Console.WriteLine ("Score " + Constants.Score + ", health " + Constants.totalHealth + " (hearts " + HealthHearts.Instance.hearts + "), gear " + Constants.gearInput
			+ ", camera animation " + Constants.isCameraAnimation + ", parking complete " + Constants.isParkingComplete + ", game over " + Constants.isGameOver + ", paused " + Constants.isGamePause);
		Console.WriteLine ("Inputs: steering " + Constants.steeringInput + ", reverse " + Constants.reverseInput + ", brake " + Constants.brakeInput
			+ ", accel " + Constants.accelInput + ", play time " + Constants.LevelPlayTime);
		AudioSource music = AudioManager.Instance.GetComponent<AudioSource> ();
		Console.WriteLine ("Music: " + music.clip.name + (music.isPlaying ? " playing" : " not playing"));
		Console.WriteLine ("Ads asked for: " + AdsManager.Instance.adsRequested);
		// Clones are named after their prefab path plus "(Clone)", so the prompt is looked for
		// under that exact name.
		Console.WriteLine ("Rate-us prompt: " + (Engine.scene.Exists (o => o.name == "Menu/RateUsMenu(Clone)") ? "spawned" : "not spawned"));

		if (Constants.scenetoload == 4) {
			// activePlayer indexes the three-element Players array, so a value outside 0 to 2
			// throws here.
			GameObject vehicle = manager.Players [Constants.activePlayer];
			Console.WriteLine ("Active vehicle: " + (Constants.activePlayer + 1) + " (" + vehicle.name + ") at " + vehicle.transform.position + " facing " + vehicle.transform.eulerAngles);
			vehicle.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 12);
			Console.WriteLine ("Vehicle 1 drives at " + vehicle.GetComponent<Rigidbody> ().velocity + "; swapping to vehicle 2");
			// The 2 reaches SwapPlayer as its argument; activePlayer is read again afterwards
			// because the swap changes it.
			manager.gameObject.SendMessage ("SwapPlayer", 2);
			vehicle = manager.Players [Constants.activePlayer];
			Console.WriteLine ("Active vehicle: " + (Constants.activePlayer + 1) + " (" + vehicle.name + ") at " + vehicle.transform.position + " facing "
				+ vehicle.transform.eulerAngles + ", velocity " + vehicle.GetComponent<Rigidbody> ().velocity + "; vehicle 1 active: " + manager.Players [0].activeSelf);
			GameObject effect = Engine.scene.Find (o => o.name == "FXIce(Clone)");
			Console.WriteLine ("Effect: " + effect.name + " at " + effect.transform.position);
		}

		// The HUD is looked up while it is still shown, since FindGameObjectWithTag skips inactive
		// objects and could not find it after a hide.
		GameObject hud = GameObject.FindGameObjectWithTag ("HudMenu");
		GameManager.Instance.HideHudMenu ();
		string hudStates = Shown (hud);
		GameManager.Instance.HideHudMenu ();
		hudStates += ", " + Shown (hud);
		GameManager.Instance.ShowHudMenu ();
		hudStates += ", " + Shown (hud);
		GameManager.Instance.ShowHudMenu ();
		// The last Shown call reports the state after the second show, so four states are printed
		// for the four calls.
		Console.WriteLine ("HUD after hide, hide, show, show: " + hudStates + ", " + Shown (hud));
		// SendMessage finds the method by this exact name, private or public. With the default
		// RequireReceiver, a missing method only prints an error.
		manager.gameObject.SendMessage ("InstanstiateDescriptionPopup");
		Console.WriteLine ("Description popup: " + (Engine.scene.Exists (o => o.name == "Description(Clone)") ? "spawned" : "not spawned"));
	}

	static string Spawned ()
	{
		// Lists every spawned clone in scene order, which is the order the clones were created.
		return string.Join (", ", Engine.scene.Where (o => o.name.EndsWith ("(Clone)")).Select (o => o.name));
	}

	static string Shown (GameObject hud)
	{
		return hud.activeSelf ? "shown" : "hidden";
	}
}
