/*
 * Sets up a play session from shared Constants state. In Awake it publishes a static instance and
 * spawns the player vehicle and the level prefab chosen by Constants.scenetoload and the current
 * level. In Start it resets the shared state, finds the HUD, starts music, moves the tagged player
 * to a per-level spawn point, may show a rate prompt and asks AdsManager to load ads. Spawning has
 * to happen in Awake because the Start positioning finds the player by tag. SwapPlayer hides the
 * active vehicle in Players and enables another in its place, carrying over its position, rotation
 * and velocity.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Static handle assigned in Awake. Each GameManager that wakes overwrites it, and nothing here
	/// clears it, so it points at the most recent one.
	/// </summary>
	public static GameManager Instance;
	/// <summary>
	/// HUD root found by tag in Start. HideHudMenu and ShowHudMenu dereference it, so calling
	/// either before Start runs throws.
	/// </summary>
	GameObject hudMenu;
	/// <summary>
	/// Vehicles used when scenetoload is 4, indexed from 0. Nothing in this class fills the array.
	/// InitializeCar indexes it with startingPlayerPerLevel, and SwapPlayer indexes it with its
	/// argument minus one.
	/// </summary>
	public GameObject[] Players;
	/// <summary>
	/// Prefab loaded from Resources in Start. SwapPlayer spawns it at the moment of a swap. If the
	/// asset is missing or is not a GameObject, the as-cast leaves this null.
	/// </summary>
	GameObject Effect;
	/// <summary>
	/// Scratch values written and read only inside SwapPlayer. They hold the outgoing vehicle's
	/// pose and velocity so these survive its deactivation. EffectRotation and playerRotation store
	/// the same orientation, once as a quaternion and once as Euler angles.
	/// </summary>
	Quaternion EffectRotation;
	Vector3 playerPosition;
	Vector3 playerPositionForEffect;
	Vector3 playerRotation;
	Vector3 playerSpeed;

	/// <summary>
	/// Instance is assigned before anything is spawned, so scripts on the spawned prefabs can read
	/// GameManager.Instance from their own Awake. Objects instantiated here run Awake at once,
	/// before ResetValues in Start, so they still see the previous run's Constants values.
	/// </summary>
	void Awake ()
	{
		Instance = this;
		InitializeCar ();
		InitializeLevel ();
	}

	// Use this for initialization
	void Start ()
	{  
		// Loaded once here rather than at each swap. It must be loaded before SwapPlayer is first
		// called.
		Effect = Resources.Load ("FXIce") as GameObject;
		// ResetValues calls HealthHearts.Instance, so that singleton must already be assigned when
		// this Start runs.
		ResetValues ();
		// FindGameObjectWithTag only finds active objects and returns null when nothing matches.
		// In that case the .gameObject access throws, so the HUD must be active when this runs.
		hudMenu = GameObject.FindGameObjectWithTag ("HudMenu").gameObject;
		AudioManager.Instance.playMusic ("Music");
		// The setter is picked by scene, but each setter switches on
		// PlayerPrefsManager.CurrentLevel, while InitializeLevel picks the prefab from
		// Constants.CurrentLevel. The two must agree for the spawn point to match the loaded
		// level. A scenetoload outside 1 to 4 leaves the player where its prefab placed it.
		if (Constants.scenetoload == 1) {
			SetWaterPlayerPosition ();
		} else if (Constants.scenetoload == 2) {
			SetJunglePlayerPosition ();
		} else if (Constants.scenetoload == 3) {
			SetKnightPlayerPosition ();
		} else if (Constants.scenetoload == 4) {
			SetBoatPlayerPosition ();
		}
		// Runs after positioning. The prompt can only appear on one configured level.
		CheckForRateUs ();
		AdsManager.Instance.LoadAllAds ();
		
	}

	/// <summary>
	/// Clears the per-run globals that the rest of the game reads each session: score, health,
	/// completion, pause and game-over flags, driving inputs and play time. gearInput starts at 1
	/// while the other inputs start at 0. isCameraAnimation starts true.
	/// </summary>
	void ResetValues ()
	{
		Constants.Score = 0;
		// Called before totalHealth is reset to 3, so resetHealth cannot read the new total from
		// Constants.totalHealth.
		HealthHearts.Instance.resetHealth ();
		Constants.totalHealth = 3;
		Constants.isParkingComplete = false;
		Constants.isGameOver = false;
		Constants.isGamePause = false;
		Constants.isCameraAnimation = true; 
		Constants.steeringInput = 0;
		Constants.reverseInput = 0;
		Constants.brakeInput = 0;
		Constants.gearInput = 1;
		Constants.accelInput = 0;
		Constants.LevelPlayTime = 0;
	}
	// Update is called once per frame
	void Update ()
	{
		
		
	}

	/// <summary>
	/// Spawns the player for scenes 1 to 3 by loading a prefab path under Character/. Scene 4
	/// instead enables one of the vehicles already referenced in Players. Instantiate throws if
	/// Resources.Load finds nothing at the built path.
	/// </summary>
	void InitializeCar ()
	{  
		if (Constants.scenetoload != 4) {
			// Mode-specific path is the mode and character concatenated: CurrentMode 2 with
			// CurrentCharacter 3 gives "Character/player23".
			if (Constants.modeSpecificCharacterSelection) {
				Instantiate (Resources.Load ("Character/player" + Constants.CurrentMode + Constants.CurrentCharacter));
			} else if (Constants.ModeSelectedCharacters) {
				Instantiate (Resources.Load ("Character/" + Constants.modeSelectedCharacterName));
			} else {
				Instantiate (Resources.Load ("Character/player0" + Constants.CurrentCharacter));
			}
		} else if (Constants.scenetoload == 4) {
			// CurrentLevel must be a valid index into startingPlayerPerLevel, and the value stored
			// there must be a valid index into Players.
			Constants.activePlayer = Constants.startingPlayerPerLevel [Constants.CurrentLevel];
			// Enables the root of the vehicle's hierarchy, not just the array element, so the
			// element's parents become active too.
			Players [Constants.activePlayer].transform.root.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Loads the level prefab for the current scene type. The path is built as folder + "Level0" +
	/// CurrentLevel, so level 5 of scene 2 is "JungleLevels/Level05" and level 12 is
	/// "JungleLevels/Level012". Any other scenetoload value spawns no level.
	/// </summary>
	void InitializeLevel ()
	{  
		if (Constants.scenetoload == 1) {
			Instantiate (Resources.Load ("WaterLevels/Level0" + Constants.CurrentLevel));  
		}
		if (Constants.scenetoload == 2) {
			Instantiate (Resources.Load ("JungleLevels/Level0" + Constants.CurrentLevel));  
		}
		if (Constants.scenetoload == 3) {
			Instantiate (Resources.Load ("KnightLevels/Level0" + Constants.CurrentLevel));  
		}
		if (Constants.scenetoload == 4) {
			Instantiate (Resources.Load ("BoatLevels/Level0" + Constants.CurrentLevel));  
		}

	}

	/// <summary>
	/// Moves the first active object tagged Player to a hard-coded spawn point for the saved level
	/// and turns it to yaw 90. That turns its local forward from +Z to +X. Levels 0 to 29 have
	/// entries. Any other value hits default and leaves the player unmoved. The tag is looked up
	/// twice per case, so the same object must be the first match both times.
	/// </summary>
	void SetWaterPlayerPosition ()
	{
		switch (PlayerPrefsManager.CurrentLevel) {
		case 0:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.214f, 8.858f, 0.34f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 1:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.61f, 4.95f, 0.34f);

			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 2:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-221.9f, 4.858f, 0.34f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 3:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.15f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 4:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.15f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 5:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.214f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 6:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.214f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 7:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.214f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 8:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.214f,		8.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 9:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-176.68f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 10:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-223.21f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 11:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-215.18f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			
			break;
		case 12:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.67f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 13:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-224.3f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 14:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-224.3f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 15:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-223.68f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 16:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.61f,		4.95f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 17:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-229.44f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 18:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-215.3f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 19:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-215.3f,	4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 20:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-224.3f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 21:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-223.68f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 22:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-215.3f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 23:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.61f,		4.95f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 24:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-215.18f,	4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 25:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-224.3f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 26:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-223.68f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 27:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-229.44f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 28:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-223.68f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 29:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.61f,		4.95f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Jungle spawn points differ only in height: level 0 sets y to 2.253 and levels 1 to 19 set it
	/// to 1.253, with x and z fixed. Levels outside 0 to 19 leave the player unmoved. Every case
	/// faces yaw 90.
	/// </summary>
	void SetJunglePlayerPosition ()
	{
		switch (PlayerPrefsManager.CurrentLevel) {
		case 0:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 2.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 1:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 2:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 3:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 4:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 5:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 6:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 7:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 8:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 9:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 10:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 11:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 12:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 13:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 14:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 15:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 16:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 17:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 18:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 19:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (0.02731514f, 1.253f, -0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Knight spawn points for levels 0 to 19, each facing yaw 90. Positions vary per level.
	/// Several levels share a point, such as 5 to 9 all at (-177.6, 4.88, 0.16). Other levels leave
	/// the player unmoved.
	/// </summary>
	void SetKnightPlayerPosition ()
	{
		switch (PlayerPrefsManager.CurrentLevel) {
		case 0:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-176.6825f, 4.709527f, 0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 1:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-223f, 4.91f, 0.15f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 2:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-231.06f, 10.3f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 3:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-251.52f, 5.668f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 4:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-243.03f, 10.66f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 5:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.6f, 4.88f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 6:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.6f, 4.88f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 7:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.6f, 4.88f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 8:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.6f, 4.88f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 9:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.6f, 4.88f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 10:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-223.8f, 4.88f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 11:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-215.85f, 4.88f,	0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 12:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-223.8f, 4.88f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 13:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-224.8f, 4.88f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 14:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-224.8f, 4.88f,0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 15:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.9f,		4.88f,0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 16:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-215.59f,	4.88f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 17:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-215.59f,	4.88f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 18:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-215.59f,	4.88f,	0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 19:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-224.8f,	4.88f, 0.16f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Boat spawn points for levels 0 to 19, all facing yaw 90. They match the water table for the
	/// same level except level 0, which has y 4 instead of 8.858, and level 18, which has x -230.3
	/// instead of -215.3. The tagged object has to be the vehicle InitializeCar activated, since
	/// the other vehicles in Players stay inactive and cannot be found by tag.
	/// </summary>
	void SetBoatPlayerPosition ()
	{
		switch (PlayerPrefsManager.CurrentLevel) {
		case 0:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.214f, 4f, 0.34f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 1:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.61f, 4.95f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 2:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-221.9f, 4.858f, 0.34f);
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 3:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.15f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 4:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.15f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 5:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.214f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 6:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.214f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 7:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.214f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 8:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-177.214f,		8.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 9:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-176.68f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 10:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-223.21f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 11:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-215.18f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			
			break;
		case 12:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.67f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 13:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-224.3f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 14:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-224.3f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 15:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-223.68f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 16:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-222.61f,		4.95f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 17:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-229.44f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 18:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-230.3f,		4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 19:
			GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position = new Vector3 (-215.3f,	4.858f, 0.34f);
			
			GameObject.FindGameObjectWithTag ("Player").transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Shows the rate prompt only while the stored rate status is false and the current level
	/// equals the configured showing level. The check runs on every Start, so the prompt keeps
	/// reappearing on that level until the status becomes true.
	/// </summary>
	void CheckForRateUs ()
	{
		if (!PlayerPrefsManager.GetRateUsStatus ()) {
			if (Constants.CurrentLevel == Constants.rateUsManagerShowingLevel) {
				Instantiate (Resources.Load ("Menu/RateUsMenu"));
			}
		}
	}

	/// <summary>
	/// The activeSelf checks make both toggles idempotent: hiding a hidden HUD or showing a visible
	/// one does nothing.
	/// </summary>
	public void HideHudMenu ()
	{
		if (hudMenu.activeSelf) {
			hudMenu.SetActive (false);
		}
	}

	public void ShowHudMenu ()
	{
		if (!hudMenu.activeSelf) {
			hudMenu.SetActive (true);
		}
	}

	/// <summary>
	/// Spawns the Description prefab from Resources with default position and rotation. No
	/// reference to it is kept.
	/// </summary>
	void InstanstiateDescriptionPopup ()
	{
		Instantiate (Resources.Load ("Description"));
	}

	/// <summary>
	/// Replaces the active vehicle with another from Players. It captures the outgoing vehicle's
	/// state before disabling it, stops the main camera, spawns the effect and enables the new one
	/// on the same pose. The argument counts from 1.
	/// </summary>
	void SwapPlayer (int playerToSwap)
	{
		// Converts the 1-based argument to an array index: SwapPlayer(2) switches to Players[1].
		// An argument of 0 gives -1 and fails on the array access.
		playerToSwap--;
		// Pose and velocity are read before the root is deactivated on the next steps, while the
		// outgoing vehicle is still active.
		playerPosition = Players [Constants.activePlayer].transform.position;
		playerRotation = Players [Constants.activePlayer].transform.eulerAngles;
		EffectRotation = Players [Constants.activePlayer].transform.rotation;
		// Reads the Rigidbody on the array element itself, so every vehicle in Players needs one
		// on that object, not only on its root.
		playerSpeed = Players [Constants.activePlayer].GetComponent<Rigidbody> ().velocity;
		playerPositionForEffect = playerPosition;
		// The effect spawns one unit ahead of the vehicle, along its own forward: a vehicle at
		// (10, 0, 5) facing yaw 90 puts it at (11, 0, 5).
		playerPositionForEffect += Players [Constants.activePlayer].transform.TransformDirection (Vector3.forward);
		Players [Constants.activePlayer].transform.root.gameObject.SetActive (false);
		// SendMessage needs a MainCamera-tagged object that has a StopCamera method. With the
		// default options, a camera without a receiver logs an error.
		GameObject.FindGameObjectWithTag ("MainCamera").SendMessage ("StopCamera");
		// The effect uses the outgoing vehicle's rotation as a quaternion, which is the same
		// orientation the new vehicle gets through playerRotation.
		Instantiate (Effect, playerPositionForEffect, EffectRotation);
		// The new vehicle is activated before it is moved. For a brief moment within this call it
		// sits at its previous transform.
		Players [playerToSwap].transform.root.gameObject.SetActive (true);
		// activePlayer is updated before the new vehicle is positioned. If playerToSwap equals the
		// current index, the same vehicle is switched off and on again and keeps its velocity.
		Constants.activePlayer = playerToSwap;
		Players [playerToSwap].transform.position = playerPosition;
		Players [playerToSwap].transform.eulerAngles = playerRotation;
		// The incoming vehicle takes the old vehicle's velocity, whatever velocity it had before.
		Players [playerToSwap].GetComponent<Rigidbody> ().velocity = playerSpeed;
		
	}
}
