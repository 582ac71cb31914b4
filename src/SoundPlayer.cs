using UnityEngine;

/// <summary>
/// Plays sounds/&lt;name&gt; on the AudioSource of the same object.
/// </summary>
public class SoundPlayer : MonoBehaviour {

	public void play(string soundName)
	{
		AudioSource audioSource = GetComponent<AudioSource>();
		audioSource.clip = Resources.Load<AudioClip>("sounds/" + soundName);
		audioSource.Play();
	}

	public void stop()
	{
		GetComponent<AudioSource>().Stop();
	}
}
