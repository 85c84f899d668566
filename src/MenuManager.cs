/*
 * Switches menu screens. SetScreen activates the object of each entry whose type matches,
 * deactivates every other entry, and moves this object to the matching entry's CameraPosition.
 * GoShopScreen records the current screen so GoBackFromShopScreen can return to it.
 */
using UnityEngine;

[System.Serializable]
public class ListOfMenu{
	public MenuManager.ScreenType screenType;
	public MonoBehaviour attachedScript;
	public Vector3 CameraPosition;
}

public class MenuManager : MonoBehaviour {

	public ListOfMenu[] listOfMenu = new ListOfMenu[5];

	public static MenuManager Instance;
	public ScreenType currentScreenType ;
	
	void Awake()
	{
		Instance = this;
	}

	public void SetScreen(ScreenType scr)
	{
		foreach(ListOfMenu k in listOfMenu)
		{
			if(k.screenType == scr)
			{
				k.attachedScript.gameObject.SetActive(true);
				transform.position = k.CameraPosition;
			}
			else
			{
				k.attachedScript.gameObject.SetActive(false);
			}
		}
		// The type is recorded even when no entry matched; in that case every screen is off and
		// the position is unchanged.
		currentScreenType = scr;
	}
	void Start()
	{
		SetScreen(ScreenType.MainScreen);
	}

	public enum ScreenType{
		MainScreen,
		GameMode,
		PlayerSelection,
		RingSelection,
		ShopScreen,
		HelpScreen,
	}

	private ScreenType oldScreenType;
	public void GoShopScreen()
	{
		oldScreenType = currentScreenType;
		SetScreen(ScreenType.ShopScreen);
	}
	public void GoBackFromShopScreen()
	{
		SetScreen(oldScreenType);
	}
}
