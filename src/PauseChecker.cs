/*
 * When the app resumes, reapplies the sound volume and opens the pause screen, unless the
 * game-over screen is showing or time is already stopped.
 */
using UnityEngine;

public class PauseChecker : MonoBehaviour {

	public GameObject _GameOverScreen;
	// Use this for initialization
	void Start () {
	
	}
	void OnApplicationPause(bool pause)
	{
		AudioListener.volume = Constants.isSoundOn ? 1 : 0;
		if(!pause)
		{
			//RESUMED
			if(!_GameOverScreen.activeInHierarchy)
			{
				if(Time.timeScale!=0.0f)
				{ 
					PauseScreenController.Instance.calledFromButton = true;
					PauseScreenController.Instance.InitPauseScreen();
				}
			}
		}
	}
}
