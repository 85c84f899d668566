/*
 * Shows the SoundOn or SoundOff icons to match Constants.isSoundOn and sets listener volume to 1
 * or 0; SoundOff must be at least as long as SoundOn.
 */
using UnityEngine;

public class _CommonSoundOnOff : MonoBehaviour {

	public GameObject[] 	SoundOn;
	public GameObject[]		SoundOff;

	public static _CommonSoundOnOff Instance;

	void Awake()
	{
		Instance = this;
	}
	
	public void SetSound()
	{
		bool enabled = Constants.isSoundOn;
		for(int i=0;i<SoundOn.Length;i++)
		{
			SoundOn[i].SetActive(enabled);
			SoundOff[i].SetActive(!enabled);
		}
		AudioListener.volume = Constants.isSoundOn? 1: 0;
	}
}
