/*
 * Runs the ring-selection menu, where the player steps through twelve rings shown by sliding a
 * shared material's texture offset toward the chosen ring. Start loads the offsets from a text
 * asset, Update sends tapped colliders a click message naming an Action_ method and eases the
 * offset, and the static MainMenuScreen.RingTextureIndex carries the choice into the game scene.
 * Rings after the first show a lock unless all rings are owned.
 */
using UnityEngine;

public class _RingSelection : MonoBehaviour 
{
	public GameObject BackButton;
	public TextAsset ringRectData;
	public GameObject Lock;
	public Material ringSharedMat;
	public Vector2 TargetOffset;
	
	public Vector2[] ringOffset = new Vector2[12];
	
	public GameObject[] PreviousNext = new GameObject[2];
	
	void Awake()
	{
		// Subscribed in Awake, so purchases made while this screen is hidden still reach the
		// handler.
		_ShopScreen.Instance.purchasedSomeThing += purchasedSomeThing;
	}
	
	void purchasedSomeThing()
	{
		if (Constants.isAllRings)
		{
			Lock.SetActive(false);
		}
	}
	
	void OnEnable()
	{
		// Every opening restarts at ring 0, which never shows the lock, with only Next visible.
		Lock.SetActive(false);
		MainMenuScreen.RingTextureIndex = 0;
		SetRingTexture();
		PreviousNext[0].SetActive(false);
		PreviousNext[1].SetActive(true);
		
		if(MainMenuScreen.isMultiplayer)
			BackButton.SetActive(false);
		else
			BackButton.SetActive(true);
	}
	
	void Start()
	{
		string t	= ringRectData.text;
		// Line n holds ring n's offset as x,y, so the asset needs one line per ring, at most
		// twelve.
		string[] lines	= t.Split("\n"[0]);
		
		int count = 0;
		foreach(string s in lines)
		{
			string[] values = s.Split(","[0]);
			
			ringOffset[count] = new Vector2(float.Parse(values[0]), float.Parse(values[1]));
			
			count++;
		}
		
		// The parsed text is no longer needed, so the asset is released.
		Resources.UnloadAsset(ringRectData);
		ringRectData = null;
		Resources.UnloadUnusedAssets();
	}
	
	void Update()
	{
		if (InputX.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(InputX.mousePosition);
			if (Physics.Raycast(ray, out hit,100.0f)) {
				string hitName = hit.collider.name;
				if(hitName == "TapToContinue")
				{
					MenuManager.Instance.SetScreen(MenuManager.ScreenType.GameMode);
					return;
				}
				
				// Other colliders get Action_ plus their own name, e.g. Action_Next for a collider
				// named Next, matching the methods below.
				hit.collider.SendMessage("SendClickEffectAnimation", new ClickParameters(this, "Action_"+hitName), SendMessageOptions.DontRequireReceiver);
			}
		}
		
		Vector2 currentOffset = ringSharedMat.mainTextureOffset;
		
		// Closes 10×deltaTime of the remaining gap each frame; at 60 fps about 17%, so the strip
		// slides rather than jumps.
		Vector2 newOffset = Vector2.Lerp(currentOffset, TargetOffset, Time.deltaTime * 10);
		
		ringSharedMat.mainTextureOffset = newOffset;
		
		if (InputX.GetKeyUp(KeyCode.Escape))
		{
			Action_Back();	
		}
	}
	
	void Action_Back()
	{
		MenuManager.Instance.SetScreen(MenuManager.ScreenType.PlayerSelection);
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
	
	void Action_SceneNext()
	{
		// Locked rings can be browsed but not played: without all rings, the game starts with ring
		// 0.
		if (!Constants.isAllRings)
		{
		    MainMenuScreen.RingTextureIndex = 0;
		}
		
		// Peers get the chosen index as a string before the local load.
		if(MainMenuScreen.isMultiplayer)
			GameCenterMultiplayerBinding.sendMessageToAllPeers("MainGameScene", "LoadGameRemote",MainMenuScreen.RingTextureIndex.ToString(), true);
		
		LoadingScreen.LoadLevel("MainGameScene");
	}
	
	void Action_Next()
	{
		MainMenuScreen.RingTextureIndex++;
		
		// 11 is the last slot of the twelve-entry offset table; reaching it hides Next.
		if (MainMenuScreen.RingTextureIndex >= 11)
		{
			MainMenuScreen.RingTextureIndex = 11;
			PreviousNext[1].SetActive(false);
		}
		
		if (!PreviousNext[0].activeSelf)
			PreviousNext[0].SetActive(true);
		
		SetRingTexture();
	}
	
	void Action_Previous()
	{
		MainMenuScreen.RingTextureIndex--;
		
		if (MainMenuScreen.RingTextureIndex <= 0)
		{
			MainMenuScreen.RingTextureIndex = 0;
			PreviousNext[0].SetActive(false);
		}
		
		if (!PreviousNext[1].activeSelf)
			PreviousNext[1].SetActive(true);
		
		SetRingTexture();
	}
	
	void Action_BGWait()
	{
		_ShopScreen.Instance.WaitScreen.SetActive(false);
	}
	
	void SetRingTexture()
	{
		TargetOffset = ringOffset[MainMenuScreen.RingTextureIndex];
		
		// activeInHierarchy checks skip redundant SetActive calls.
		if (MainMenuScreen.RingTextureIndex > 0 && !Constants.isAllRings)
		{
			if (!Lock.activeInHierarchy)
				Lock.SetActive(true);
		}
		else
		{
			if (Lock.activeInHierarchy)
				Lock.SetActive(false);	
		}
	}
	
	void Action_Lock()
	{
		// If this purchase unlocks all rings, purchasedSomeThing then hides the lock.
		_ShopScreen.Instance.currentlyBuying = _ShopScreen.Instance.Id_allRings;
		_ShopScreen.Instance.InitPurchase();
	}
}
