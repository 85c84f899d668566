using UnityEngine;

/// <summary>
/// Buys the full-version items from the store. Sets Instance in Awake and must be made before the
/// screens, which subscribe to purchasedSomeThing in their own Awake.
/// </summary>
public class _ShopScreen : MonoBehaviour {

	public delegate void PurchasedSomething();
	public PurchasedSomething purchasedSomeThing;

	public static _ShopScreen Instance;
	public GameObject WaitScreen;
	public string currentlyBuying;
	public string Id_Multiplayer = "multiplayer";
	public string Id_allCharacters = "allcharacters";
	public string Id_allRings = "allrings";

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Unpaid, nothing unlocks and the wait screen stays until the screen's BGWait tap hides it.
	/// Paid, the matching flag is set and saved, and the screens hear of it.
	/// </summary>
	public void InitPurchase()
	{
		WaitScreen.SetActive(true);
		if(!BillingStore.Purchase(currentlyBuying))
			return;

		if(currentlyBuying == Id_Multiplayer)
			Constants.isMultiplayer = true;
		else if(currentlyBuying == Id_allCharacters)
			Constants.isAllCharacter = true;
		else if(currentlyBuying == Id_allRings)
			Constants.isAllRings = true;
		PlayerPrefs.SetInt(currentlyBuying, 1);
		PlayerPrefs.Save();

		WaitScreen.SetActive(false);
		if(purchasedSomeThing != null)
			purchasedSomeThing();
	}
}
