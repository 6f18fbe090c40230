using UnityEngine;

public class PlayerPrefsManager
{
	// The level being played is one value, kept in Constants.
	public static int CurrentLevel {
		get { return Constants.CurrentLevel; }
	}

	public static bool GetRateUsStatus ()
	{
		return PlayerPrefs.GetInt ("RateUs") == 1;
	}
}
