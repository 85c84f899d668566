/*
 * Relays pause, resume and exit between multiplayer peers by sending the names AquirePause,
 * AquirePlay and AquireExit to the object of the same name on the opponent's side, addressed by
 * opponentPlayerData.ID. Receiving a pause or an exit shows the child overlay and opens the pause
 * screen with calledFromButton false, so InitPauseScreen does not echo a pause back. AquirePlay
 * hides both and restores time. While the overlay is up, tapping the Disconnect collider leaves
 * the match and loads the menu. In single player the object destroys itself in Start.
 */
using UnityEngine;

public class OpponentHasPausedTheGame : MonoBehaviour {

	public static OpponentHasPausedTheGame Instance;
	public Camera assignedCamera;
	public GameObject child;
	public TextMesh message;
	private bool isActive = false;
	void Awake()
	{
		Instance = this;
		child.SetActive(false);
	}
	void playerDisconnected(string id)
	{
		AquireExit("Player disconnected");
		GameCenterMultiplayerBinding.disconnectFromMatch();
		MainMenuScreen.isMultiplayer = false;
	}
	void Start () {
		if(!MainMenuScreen.isMultiplayer)
		{
			Destroy(gameObject);
		}
	}
	void Update()
	{
		if(isActive && InputX.GetMouseButtonUp(0)) {
			var ray = assignedCamera.ScreenPointToRay (InputX.mousePosition);
			RaycastHit Hit;
			if(Physics.Raycast(ray, out Hit, 100f))
			{
				string Action = Hit.collider.name;
				if(Action == "Disconnect")
				{
					// InitPauseScreen set time to zero, and Time.timeScale is global, so the
					// frozen scale would otherwise carry into the loaded scene.
					Time.timeScale = 1.0f;
					GameCenterMultiplayerBinding.disconnectFromMatch();
					LoadingScreen.LoadLevel ("MainMenuScreen");
				}
			}
		}
	}
	public void SendPause()
	{
		GameCenterMultiplayerBinding.sendMessageToPeers(new string[]{MainMenuScreen.opponentPlayerData.ID},gameObject.name, "AquirePause",null, true);
		message.text = "Opponent has paused the game\nWaiting for resume";
	}
	public void SendPlay()
	{
		GameCenterMultiplayerBinding.sendMessageToPeers(new string[]{MainMenuScreen.opponentPlayerData.ID},gameObject.name, "AquirePlay",null, true);
	}
	public void SendExit(string msg)
	{
		if(MainMenuScreen.isMultiplayer)
			GameCenterMultiplayerBinding.sendMessageToPeers(new string[]{MainMenuScreen.opponentPlayerData.ID},gameObject.name, "AquireExit",msg, true);
	}
	public void AquireExit(string _message)
	{
		PauseScreenController.Instance.calledFromButton = false;
		isActive = true;
		child.SetActive(true);
		PauseScreenController.Instance.InitPauseScreen();
		message.text = _message;
	}
	public void AquirePause()
	{
		PauseScreenController.Instance.calledFromButton = false;
		isActive = true;
		child.SetActive(true);
		PauseScreenController.Instance.InitPauseScreen();
	}
	public void AquirePlay()
	{
		PauseScreenController.Instance.calledFromButton = false;
		isActive = false;
		child.SetActive(false);
		Time.timeScale = 1.0f;
		PauseScreenController.Instance.gameObject.SetActive(false);

	}
}
