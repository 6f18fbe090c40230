using UnityEngine;

// The engine's part: the gameplay scene, its Resources as blank placeholders, and the calls of
// Awake and Start.
public static class GameplayScene
{
	public static GameManager Build (int scene, int level, int character)
	{
		Engine.Clear ();
		// What the menus set before the gameplay scene loads.
		Constants.scenetoload = scene;
		Constants.CurrentLevel = level;
		Constants.CurrentCharacter = character;

		for (int i = 1; i <= 3; i++) {
			Asset ("Character/player0" + i).tag = "Player";
		}
		foreach (string folder in new [] { "WaterLevels", "JungleLevels", "KnightLevels", "BoatLevels" }) {
			for (int i = 0; i <= 29; i++) {
				Asset (folder + "/Level0" + i);
			}
		}
		Asset ("FXIce");
		Asset ("Menu/RateUsMenu");
		Asset ("Description");
		Resources.Add ("Music", new AudioClip { name = "Music" });

		GameManager manager = new GameObject ("GameManager").AddComponent<GameManager> ();
		// The boat vehicles start inactive; the manager switches on the one a level starts with.
		manager.Players = new GameObject[3];
		for (int i = 0; i < manager.Players.Length; i++) {
			manager.Players [i] = new GameObject ("Vehicle" + (i + 1)) { tag = "Player" };
			manager.Players [i].AddComponent<Rigidbody> ();
			manager.Players [i].SetActive (false);
		}
		new GameObject ("HealthHearts").AddComponent<HealthHearts> ();
		GameObject audio = new GameObject ("AudioManager");
		audio.AddComponent<AudioSource> ();
		audio.AddComponent<AudioManager> ();
		new GameObject ("AdsManager").AddComponent<AdsManager> ();
		new GameObject ("HudMenu") { tag = "HudMenu" };
		new GameObject ("Main Camera") { tag = "MainCamera" };
		return manager;
	}

	// Every object's Awake, then every Start.
	public static void Play ()
	{
		foreach (string message in new [] { "Awake", "Start" }) {
			foreach (GameObject sceneObject in Engine.scene.ToArray ()) {
				sceneObject.SendMessage (message, null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// A blank placeholder prefab, named by its path.
	public static GameObject Asset (string path)
	{
		GameObject prefab = new GameObject (path);
		Resources.Add (path, prefab);
		return prefab;
	}
}
