/*
 * Title screen. Start clears the multiplayer flag and syncs the sound icons, and each enable
 * schedules the home alert. A tap on TapToContinue opens player selection; other colliders get a
 * click effect named "Action_" plus their name. Escape hides the exit popup if its background is
 * shown, and otherwise shows it.
 */
using UnityEngine;

public class _MainScreen : MonoBehaviour {

	public GameObject PlayerDisconnectedMSG;
	public ExitPopManager EPM;

	void Start () {
		MainMenuScreen.isMultiplayer = false;
		_CommonSoundOnOff.Instance.SetSound();
		PlayerDisconnectedMSG.SetActive(false);
	}
	void EnableInput()
	{
		PlayerDisconnectedMSG.SetActive(false);
		InputX.Enabled = true;
	}

	void OnEnable()
	{
		// Invoke delays the alert by 0.5 s each time the screen is shown again.
		Invoke("ShowHomeScreenAlert",0.5f);
	}

	void ShowHomeScreenAlert()
	{
		PRIDALINPromotionV2.Instance.ShowHomeAlert();
	}
	
	// Update is called once per frame
	void Update () {
		if(InputX.GetMouseButtonUp(0)) {
			var ray = Camera.main.ScreenPointToRay (InputX.mousePosition);
			RaycastHit Hit;
			if(Physics.Raycast(ray, out Hit, 100f))
			{
				Collider coll = Hit.collider;
				string name = coll.name;
				if(name == "TapToContinue")
				{
					MenuManager.Instance.SetScreen(MenuManager.ScreenType.PlayerSelection);
					// Returning here skips the Escape check for this frame.
					return;
				}
				else
					coll.SendMessage("SendClickEffectAnimation", new ClickParameters(this,"Action_" + name), SendMessageOptions.DontRequireReceiver);
			}
		}

		if(InputX.GetKeyUp(KeyCode.Escape)) {
			if(EPM.TranspernetBG.activeSelf)
			{
				EPM.PopDownExit();
			}
			else
				EPM.PopUpExit();
		}
	}
	void Action_GameCenter()
	{
	}
	void Action_Help()
	{
		MenuManager.Instance.SetScreen(MenuManager.ScreenType.HelpScreen);	
	}
	void Action_More()
	{
		Constants.Instance.MoreLink();
	}
	void Action_Shop()
	{
	}
	void Action_SoundOn()
	{
		Constants.Instance.ToggleSound();
		_CommonSoundOnOff.Instance.SetSound();
	}
	void Action_SoundOff()
	{
		Constants.Instance.ToggleSound();
		_CommonSoundOnOff.Instance.SetSound();
	}
}
