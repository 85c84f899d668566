/*
 * Character selection screen for the local player and the opponent. Awake loads the opponent name
 * lists, restores the saved player name and subscribes to shop purchases. Each enable resets both
 * choices to index 0. In single player the opponent model cycles quickly and then settles on a
 * random character; in multiplayer the opponent is set by UpdateOpponent when the peer's data
 * arrives. Models come from SpawnController and are moved onto referencePosition. Action_Next in
 * single player and Action_MainReady in multiplayer copy the choices into
 * MainMenuScreen.currentPlayerData, forcing index 0 without the all-characters purchase.
 */
using UnityEngine;
public class _PlayerSelection : MonoBehaviour {

	public GameObject Lock;
	public static _PlayerSelection Instance;

	void Awake()
	{
		Instance = this;

        // Split keeps any carriage return from CRLF text, and a trailing newline leaves an empty
        // last entry that can be picked as a name.
        _maleNames = MaleName.text.Split('\n');
        _femaleNames = FemalName.text.Split('\n');

        if (PlayerPrefs.HasKey("mainPlayerName"))
        {
            mainPlayerName = PlayerPrefs.GetString("mainPlayerName");
        }
		opponentReady = false;
		opponentStatusText.text = "Not Ready";
		// Leaves any current match when the screen is created.
		GameCenterMultiplayerBinding.disconnectFromMatch();
		_ShopScreen.Instance.purchasedSomeThing +=new _ShopScreen.PurchasedSomething(purchasedSomeThing);
	}
	void purchasedSomeThing()
	{
		if(Constants.isAllCharacter)
		{
			Lock.SetActive(false);
		}
	}

	public GameObject Next_SinglePlayer;
	public string mainPlayerName = "Player890";
	public string oppPlayerName = "AI Bot";
	public GameObject[] MainPreviousNext = new GameObject[2];	
	public GameObject[] OppPreviousNext = new GameObject[2];
	public Transform[] referencePosition = new Transform[2];
	Rect textRect;
	Rect opptextRect;
	public GUISkin skin;
	
	public TextAsset MaleName;
    public TextAsset FemalName;

	void OnEnable()
	{
        PRIDALIN.PRIDALINAdManager.LoadGoogleInterstisialDelay();
		MainPlayerIndex = 0;
		OppPlayerIndex = 0;
		SetMainPlayer();
		SetOppPlayer();
        MainPreviousNext[1].SetActive(true);
		opponentReady = false;
		opponentStatusText.text = "Not Ready";
		if(MainMenuScreen.isMultiplayer == false)
		{
			PlayGameObject.SetActive(false);
			opponentStatusText.transform.parent.gameObject.SetActive(false);
            Next_SinglePlayer.SetActive(true);
			// Timing example: RandomChange starts at 1 s and repeats every 0.08 to 0.1 s;
			// StopChange at, say, 2.5 s cancels it, and DelaySet at 2.7 s picks the final index.
			Invoke("RandomChange",1);
			Invoke("StopChange",Random.Range(2f,3f));
		}
		else
		{
			Next_SinglePlayer.SetActive(false);
			PlayGameObject.SetActive(true);
			opponentStatusText.transform.parent.gameObject.SetActive(true);
		}
		Lock.SetActive(false);
	}

	void RandomChange()
	{
		OppPlayerIndex ++;
		// Wraps after the last character: 21 + 1 = 22, and 22 % 22 = 0.
		OppPlayerIndex = OppPlayerIndex % 22;
		Invoke("RandomChange", Random.Range(0.08f,0.1f));
		SetOppPlayer();
	}
	void StopChange()
	{
		CancelInvoke("RandomChange");
		Invoke("DelaySet",0.2f);
	}
	void DelaySet()
	{
		// The integer overload excludes 22, giving 0 to 21.
		OppPlayerIndex = Random.Range(0,22);
		SetOppPlayer();
	}

	void OnGUI() {
		if(InputX.Enabled == false)
			return;
		GUI.skin = skin;
		// Font size scales with screen width against 1024; at 2048 pixels wide it is 30 * 2048 /
		// 1024 = 60.
		GUI.skin.textField.fontSize = Mathf.RoundToInt(30 * Screen.width / 1024f);
		if(InputX.Enabled)
			mainPlayerName = GUI.TextField(textRect,mainPlayerName);
		else
			GUI.TextField(textRect,mainPlayerName);
		GUI.TextField(opptextRect,oppPlayerName);	
	}
	// Use this for initialization
	void Start () {

		float heightdiv = (Screen.height/768f);
		float widthdiv = (Screen.width/1024f);
		
		// Centres a 4:3 area. At 1136 by 640 that area is 853.33 wide and margin is (1136 -
		// 853.33) / 3 = 94.22. margin * 3/2 = 141.33 is half the leftover width, so the name field
		// starts at 0.1504 * 853.33 + 141.33 = 269.67.
		float margin = (Screen.width - Screen.height * 4f / 3f)/3f;
		
		textRect = new Rect(0.15039062f  * Screen.height * 4f / 3f + margin * 3f/2f,105f * heightdiv ,250 * heightdiv,50 * heightdiv);
		opptextRect = new Rect(0.6152344f* Screen.height * 4f / 3f + margin * 3f/2f,105f * heightdiv ,250 * heightdiv,50 * heightdiv);
		
		SetMainPlayer();
		SetOppPlayer();
	}
	
	
	private int MainPlayerIndex;
	private GameObject oldMainPlayer;
	private int OppPlayerIndex;
	private GameObject oldOppPlayer;
	public bool opponentReady = false;
	
	// Update is called once per frame
	void Update () {
	
		if(InputX.GetMouseButtonUp(0)) {
			var ray = Camera.main.ScreenPointToRay (InputX.mousePosition);
			RaycastHit Hit;
			if(Physics.Raycast(ray, out Hit, 100f))
			{
				Collider coll = Hit.collider;
				string name = coll.name;
				// TapToContinue moves on to the game mode screen; any other collider is sent a
				// click effect named "Action_" plus its name.
				if(name == "TapToContinue")
				{
					MenuManager.Instance.SetScreen(MenuManager.ScreenType.GameMode);
					return;
				}
				else
					coll.SendMessage("SendClickEffectAnimation", new ClickParameters(this,"Action_" + name), SendMessageOptions.DontRequireReceiver);

			}
		}

		if(InputX.GetKeyUp(KeyCode.Escape)) {
			Action_Back();

		}
	}
	public GameObject WaitForMainGameToStart;
	public GameObject OpponentIsNotReady;
	public TextMesh opponentStatusText;

	void Action_BGWait()
	{
		_ShopScreen.Instance.WaitScreen.SetActive(false);
	}

	void Action_Lock()
	{
		_ShopScreen.Instance.currentlyBuying = _ShopScreen.Instance.Id_allCharacters;
		_ShopScreen.Instance.InitPurchase();
	}
	void Action_Next()
	{
		// Multiplayer uses Action_MainReady instead.
		if(MainMenuScreen.isMultiplayer)
		{
			return;
		}

		MenuManager.Instance.SetScreen(MenuManager.ScreenType.RingSelection);
		// Without the all-characters purchase, the player is forced back to character 0.
		if(!Constants.isAllCharacter)
		{
			MainPlayerIndex = 0;
			SetMainPlayer();
			MainMenuScreen.currentPlayerData.characterIndex = 0;
		}
		else
		{
			MainMenuScreen.currentPlayerData.characterIndex = MainPlayerIndex;
		}
		MainMenuScreen.currentPlayerData.Name = mainPlayerName;
		// Saved under the same key that Awake reads back.
		PlayerPrefs.SetString ("mainPlayerName", mainPlayerName);
		PlayerPrefs.Save();
		if(MainMenuScreen.isMultiplayer == false)
		{
			MainMenuScreen.opponentPlayerData.characterIndex = OppPlayerIndex;
		}
	}
	void Action_Back()
	{
		MenuManager.Instance.SetScreen(MenuManager.ScreenType.MainScreen);
		GameCenterMultiplayerBinding.disconnectFromMatch();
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


	#region main player user
	
	void Action_Main_Next()
	{
		MainPlayerIndex ++;
		// 21 is the last index; the Next button hides there, and Previous is shown again.
		if(MainPlayerIndex >= 21)
		{
			MainPlayerIndex = 21;
			MainPreviousNext[1].SetActive(false);
		}

		if(!MainPreviousNext[0].activeSelf)
		{
			MainPreviousNext[0].SetActive(true);
		}
		SetMainPlayer();
	}
	void Action_Main_Previous()
	{
		MainPlayerIndex --;
		if(MainPlayerIndex <= 0)
		{
			MainPlayerIndex = 0;
			MainPreviousNext[0].SetActive(false);
		}
		if(!MainPreviousNext[1].activeSelf)
		{
			MainPreviousNext[1].SetActive(true);
		}
		SetMainPlayer();
	}
	void SetMainPlayer()
	{
		if(oldMainPlayer)
		{
			// The previous model is moved 100 units up rather than deactivated.
			oldMainPlayer.transform.position = Vector3.up * 100;
		}
		oldMainPlayer = SpawnController.Instance.GetPlayer(0,MainPlayerIndex);
		
		
		oldMainPlayer.transform.position = referencePosition [0].position;
		oldMainPlayer.transform.eulerAngles = referencePosition [0].eulerAngles;
		// World scale is copied into localScale, which matches only when the model has no scaled
		// parent.
		oldMainPlayer.transform.localScale = referencePosition [0].lossyScale ;
		

		if(MainPlayerIndex == 0)
		{
			MainPreviousNext[0].SetActive(false);

		}
		if(MainPlayerIndex == 21)
		{
			MainPreviousNext[1].SetActive(false);
		}
		// Any character above index 0 shows the lock without the all-characters purchase;
		// Action_Lock starts that purchase.
		if(MainPlayerIndex > 0 && !Constants.isAllCharacter)
		{

			if(Lock.activeInHierarchy == false)
				Lock.SetActive(true);
		}
		else
		{
			if(Lock.activeInHierarchy == true)
				Lock.SetActive(false);
		}
	}

	#endregion
	
	#region opponent user
	
	void Action_Opp_Next()
	{
	}
	void Action_Opp_Previous()
	{
	}
	void SetOppPlayer()
	{
		if(oldOppPlayer)
		{
			oldOppPlayer.transform.position = Vector3.up * 100;
		}
		oldOppPlayer = SpawnController.Instance.GetPlayer(1,OppPlayerIndex);
		oldOppPlayer.transform.position = referencePosition [1].position;
		oldOppPlayer.transform.eulerAngles = referencePosition [1].eulerAngles;
		oldOppPlayer.transform.localScale = referencePosition [1].lossyScale ;
        // The opponent name is drawn from the female list when the model name contains "GIRL", and
        // otherwise from the male list. It is drawn again on every call, including each
        // RandomChange step.
        if (oldOppPlayer.name.Contains("GIRL"))
        {
            if (_femaleNames != null)
            {
                oppPlayerName = _femaleNames[Random.Range(0, _femaleNames.Length)];
            }
        }
        else
        {
            if (_maleNames != null)
            {
                oppPlayerName = _maleNames[Random.Range(0, _maleNames.Length)];
            }
        }

		if(OppPlayerIndex == 0)
		{
			OppPreviousNext[0].SetActive(false);
		}

		if(MainMenuScreen.opponentPlayerData != null)
		{
			// In multiplayer the received opponent name is left as it is.
			if(MainMenuScreen.isMultiplayer == false)
			{
				MainMenuScreen.opponentPlayerData.Name = oppPlayerName;
			}
		}
	}

	public string[] _maleNames;
    public string[] _femaleNames;
    public GameObject PlayGameObject;

	public void UpdateOpponent()
	{
		OppPlayerIndex = MainMenuScreen.opponentPlayerData.characterIndex;
		opponentReady = true;
		SetOppPlayer();
		// SetOppPlayer has just drawn a random name, so the received name must be assigned after
		// it.
		oppPlayerName = MainMenuScreen.opponentPlayerData.Name;
		opponentStatusText.text = "Ready!!";
	}
	void HideOpponentIsNotReadyMessage()
	{
		InputX.Enabled = true;
		OpponentIsNotReady.SetActive(false);
	}
	void Action_MainReady()
	{
		if(!Constants.isAllCharacter)
		{
			MainPlayerIndex = 0;
			SetMainPlayer();
			MainMenuScreen.currentPlayerData.characterIndex = 0;
		}
		else
		{
			MainMenuScreen.currentPlayerData.characterIndex = MainPlayerIndex;

		}
		// The name is copied here even without the purchase, as in Action_Next.
		MainMenuScreen.currentPlayerData.Name = mainPlayerName;
		PlayerPrefs.SetString ("mainPlayerName", mainPlayerName);
		PlayerPrefs.Save ();
		
		// Sent after the record is filled so the peer receives the final choice.
		MainMenuScreen.Instance.SendPlayerData();
	}
	#endregion
}
