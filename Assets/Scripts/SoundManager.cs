/*
 * Plays a sound effect, loaded from Resources by name, through this object's AudioSource; Awake
 * publishes the instance statically for other scripts.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	void Awake () {
		instance = this;
	}

	public void PlayEffectSound(string filename)
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load(filename));
	}

	public void playParralaxEffect(string filename)
	{
		PlayEffectSound(filename);
	}
}
