/*
 * Keeps the menu scene's shared state in static fields: the local and opponent player records, the
 * ring texture index and the multiplayer flag. Start restores normal time, fills the local record
 * with a fixed name and a random character index from 0 to 21, and clears the flag. Peers call
 * methods here by name: playerConnected opens player selection, ReceivePlayerData replaces the
 * opponent record and refreshes that screen, and LoadGameRemote loads the game scene.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms ;




public class MainMenuScreen : MonoBehaviour {

	public static PlayerData currentPlayerData;
	public static PlayerData opponentPlayerData;

	public static MainMenuScreen Instance;

	public static int characterSkinIndex = 2;
	public static int RingTextureIndex = 5;
	public static bool RedirectedFromMenuScreen = false;
	public static bool isMultiplayer = false;

	void Awake()
	{
		Instance = this;
		Constants.Instance.BuyFullVersion ();
	}

	void Start () {
		Time.timeScale = 1.0f;
		Constants.Instance.init();
		RedirectedFromMenuScreen = true;
		currentPlayerData = new PlayerData();
		opponentPlayerData = new PlayerData();
		currentPlayerData.Set(true,"Dan Brook",Random.Range(0,22),string.Empty);
		isMultiplayer = false;
		AuthenticateLocalPlayer();
		InputX.Enabled = true;
	}

	void OnDisable()
	{
	}

	void AuthenticateLocalPlayer()
	{
	}
	public void InviteFriendsViaGameCenter()
	{

	}
	public void playerConnected(string playerId) 
	{
		isMultiplayer = true;
		MenuManager.Instance.SetScreen(MenuManager.ScreenType.PlayerSelection);
	}

	/// <summary>
	/// Sends the player's data to every peer, addressed to this object's name, so the peer's
	/// menu object must carry the same name.
	/// </summary>
	public void SendPlayerData()
	{
		GameCenterMultiplayerBinding.sendMessageToAllPeers(gameObject.name, "ReceivePlayerData", currentPlayerData.ToStringFormat(), true);
	}
	public void ReceivePlayerData(string data)
	{
		opponentPlayerData = new PlayerData(data);
		_PlayerSelection.Instance.UpdateOpponent();
	}
	public void LoadGameRemote(string ring)
	{
		// A non-numeric ring string makes int.Parse throw before the index changes or the scene
		// loads.
		RingTextureIndex = int.Parse(ring);
		LoadingScreen.LoadLevel("MainGameScene");
	}

}
