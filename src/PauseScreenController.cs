/*
 * Pause menu that hides itself in Awake until InitPauseScreen stops time and shows it; the
 * opponent is told only in multiplayer, and only when calledFromButton is true. Taps are raycast,
 * and the hit collider's name picks the action: Back resumes, Home and Replay restore time, leave
 * any match and load a scene, and the two sound buttons toggle the setting and refresh the icons.
 */
using UnityEngine;

public class PauseScreenController : MonoBehaviour {
	public static PauseScreenController Instance;
	public Camera AssignedCamera;
	public GameObject SoundOn;
	public GameObject SoundOff;
	public bool calledFromButton = false;
	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}
	
	void OnEnable()
	{
		SetSound();
		if(MainMenuScreen.isMultiplayer)
		{
			transform.FindChild("Replay").gameObject.SetActive(false);
		}
	}
	void Start () {
	
	}
	public void ResumeTheGame()
	{
		Time.timeScale = 1.0f;
		gameObject.SetActive(false);
		// The opponent's AquirePlay then removes its overlay and restores its time.
		if(MainMenuScreen.isMultiplayer)
		{
			OpponentHasPausedTheGame.Instance.SendPlay();
		}

	}
	void Update()
	{
		if(InputX.GetMouseButtonUp(0)) {
			var ray = AssignedCamera.ScreenPointToRay (InputX.mousePosition);
			RaycastHit Hit;
			if(Physics.Raycast(ray, out Hit, 100f))
			{
				string Action = Hit.collider.name;
				if(Action =="Back")
				{
					ResumeTheGame();
				}
				else if(Action == "Home")
				{
					// Time.timeScale is global, so it is reset before loading or the next scene
					// would start frozen.
					Time.timeScale = 1f;

					PRIDALIN.PRIDALINAdManager.LoadGoogleInterstisialDelay();

					if(MainMenuScreen.isMultiplayer)
					{
						GameCenterMultiplayerBinding.disconnectFromMatch();
						MainMenuScreen.isMultiplayer = false;
					}
					LoadingScreen.LoadLevel("MainMenuScreen");
				}
				else if(Action == "More")
				{
					Constants.Instance.MoreLink();
				}
				else if(Action == "SoundOff")
				{
					Constants.Instance.ToggleSound();
					SetSound();
				}
				else if(Action == "SoundOn")
				{
					Constants.Instance.ToggleSound();
					SetSound();
				}
				else if(Action == "Replay")
				{
					Time.timeScale = 1f;
					PRIDALIN.PRIDALINAdManager.LoadGoogleInterstisialDelay();

					if(MainMenuScreen.isMultiplayer)
					{
						GameCenterMultiplayerBinding.disconnectFromMatch();
						MainMenuScreen.isMultiplayer = false;
					}
					// Reloads the scene that is currently open.
					LoadingScreen.LoadLevel(Application.loadedLevelName);
				}
			}
		}
	}
	private void SetSound()
	{
		SoundOn.SetActive(Constants.isSoundOn);
		SoundOff.SetActive(!Constants.isSoundOn);
		AudioListener.volume = Constants.isSoundOn? 1: 0;
	}
	public void InitPauseScreen ()
	{
		// Update still runs at time scale zero, so taps on this menu keep working while paused.
		Time.timeScale = 0;
		gameObject.SetActive(true);
		if(MainMenuScreen.isMultiplayer && calledFromButton)
		{
			OpponentHasPausedTheGame.Instance.SendPause();
		}
	}
	public static void HidePauseScreen()
	{
	}
}
