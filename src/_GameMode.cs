/*
 * Game mode screen that shows a lock over multiplayer until Constants.isMultiplayer is set, and
 * removes it when the shop raises its purchase event. A tap raycasts from the main camera and
 * sends SendClickEffectAnimation with "Action_" plus the collider's name; the Action_ methods here
 * carry those names.
 */
using UnityEngine;

public class _GameMode : MonoBehaviour {

	public  GameObject MM_Lock;

	public static _GameMode Instance;
	void Awake()
	{
		// Subscribing in Awake needs _ShopScreen.Instance to be assigned already.
		_ShopScreen.Instance.purchasedSomeThing +=new _ShopScreen.PurchasedSomething(purchasedSomeThing);
	}
	void purchasedSomeThing()
	{
		if(Constants.isMultiplayer)
		{
			MM_Lock.SetActive(false);
		}
	}
	void OnEnable()
	{
		MM_Lock.SetActive(!Constants.isMultiplayer);

	}
	void Start () {
	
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
				
				coll.SendMessage("SendClickEffectAnimation", new ClickParameters(this,"Action_" + name), SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	void Action_Lock()
	{
		// The product is set first because InitPurchase is called with no argument.
		_ShopScreen.Instance.currentlyBuying = _ShopScreen.Instance.Id_Multiplayer;
		_ShopScreen.Instance.InitPurchase();
		
	}
	void Action_Back()
	{
		MenuManager.Instance.SetScreen(MenuManager.ScreenType.MainScreen);	
	}
	void Action_SinglePlayer()
	{
		MenuManager.Instance.SetScreen(MenuManager.ScreenType.PlayerSelection);
		MainMenuScreen.isMultiplayer = false;
		_PlayerSelection.Instance.opponentReady = false;
	}
	void Action_MultiPlayer()
	{
	}
	void Action_BGWait()
	{
		_ShopScreen.Instance.WaitScreen.SetActive(false);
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
