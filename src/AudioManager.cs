/*
 * Keeps its last-awakened instance in a static field, and plays a clip that it loads by name from
 * Resources onto its own AudioSource.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public static AudioManager Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void playMusic (string name)
	{
		AudioSource source = GetComponent<AudioSource> ();
		source.clip = Resources.Load (name) as AudioClip;
		source.Play ();
	}
}
