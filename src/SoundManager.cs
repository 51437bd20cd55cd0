using UnityEngine;

/// <summary>
/// Plays the background music on this object's AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager obj;

	public AudioClip PlayMusicLoop;

	void Awake()
	{
		obj = this;
	}

	public void PlayBgM(AudioClip clip)
	{
		AudioSource source = gameObject.GetComponent<AudioSource>();
		source.clip = clip;
		source.loop = true;
		source.Play();
	}
}
