using UnityEngine;

/// <summary>
/// Game-wide settings. The purchase flags are set only by the shop once the store answers paid;
/// BuyFullVersion reads back what the shop saved and grants nothing itself.
/// </summary>
public class Constants {

	private static Constants instance;
	public static Constants Instance
	{
		get
		{
			if(instance == null)
				instance = new Constants();
			return instance;
		}
	}

	public static bool isSoundOn = true;
	public static bool isMultiplayer = false;
	public static bool isAllCharacter = false;
	public static bool isAllRings = false;

	public void init()
	{
		// Sound stays on unless it was switched off and saved.
		isSoundOn = PlayerPrefs.GetInt("isSoundOn", 1) == 1;
	}

	public void BuyFullVersion()
	{
		isMultiplayer = PlayerPrefs.GetInt(_ShopScreen.Instance.Id_Multiplayer) == 1;
		isAllCharacter = PlayerPrefs.GetInt(_ShopScreen.Instance.Id_allCharacters) == 1;
		isAllRings = PlayerPrefs.GetInt(_ShopScreen.Instance.Id_allRings) == 1;
	}

	public void ToggleSound()
	{
		isSoundOn = !isSoundOn;
		PlayerPrefs.SetInt("isSoundOn", isSoundOn? 1: 0);
		PlayerPrefs.Save();
	}

	public void MoreLink()
	{
		PRIDALINPromotionV2.Instance.MoreAction();
	}
}
