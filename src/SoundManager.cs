/*
 * Static access, through the last instance to run Awake, to playing the BoxingRing audio source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager Instance;
	public AudioSource BoxingRing;

	void Awake()
	{
		Instance = this;
	}

	public void PlayBoxingRing()
	{
		BoxingRing.Play();
	}
}
