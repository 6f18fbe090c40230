/*
 * Exposes its last-awakened instance statically; resetHealth sets the heart count to three.
 */
using UnityEngine;

public class HealthHearts : MonoBehaviour
{
	public static HealthHearts Instance;
	public int hearts;

	void Awake ()
	{
		Instance = this;
	}

	public void resetHealth ()
	{
		hearts = 3;
	}
}
