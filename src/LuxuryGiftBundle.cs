/*
 * Shows a purchasable shop bundle that grants currency and gift cars, and applies its reward once
 * it is bought or restored. OnEnable keys the bundle's bought flag in PlayerPrefs by the game
 * object's name, then SetData refreshes the reward label, currency icon, car sprites and buy
 * button from that flag and GameData. Purchase and restore requests go to the store manager with
 * this object and the callback name successfullyPurchasedLuxuryGift. That callback sets the flag,
 * credits the currency, unlocks cars, refreshes the views and saves. A bought bundle moves to the
 * end of its parent grid.
 */
using UnityEngine;
using CustomTypes;

public class LuxuryGiftBundle : MonoBehaviour {
	public UILabel rewardLabel;
	public UISprite[]carSprite;
	public UISprite cashSprite,gemSprite;
	public ShopClasses.LuxuryClass LuxuryGift = new ShopClasses.LuxuryClass ();
	public GameObject AdText,BuyButton,disabledSprite;
	private string prefsKey;

	private void Start () {
	}

	private void Update () {
	}

	private void OnEnable()
	{
		// The flag key is the object's name, so two bundles with the same name share one bought
		// state.
		prefsKey = gameObject.name;
		SetData ();
	}
	private void OnDisable()
	{
		// Asks the grid to relayout so the remaining siblings close the gap.
		transform.parent.GetComponent<UIGrid> ().repositionNow = true;
	}

	public void SetData()
	{
		// A stored 1 means bought: the buy button is hidden and the entry is moved last, with a
		// grid relayout.
		if (PlayerPrefs.GetInt (prefsKey, 0) == 1) {
			BuyButton.SetActive(false);
			disabledSprite.SetActive(true);
			transform.SetAsLastSibling ();
			transform.parent.GetComponent<UIGrid>().repositionNow=true;
		} 
		else {
			BuyButton.SetActive(true);
			disabledSprite.SetActive(false);
		}

		// For example, a rewardCurrency of 500 shows "+500".
		rewardLabel.text = "+"+LuxuryGift.rewardCurrency.ToString();
		for (int i = 0; i < carSprite.Length; i++) {
			carSprite[i].spriteName=GameData.Instance.playerVehiclesInMenu[LuxuryGift.giftCarsIndexes[i]].vehilceProperties.spriteName;
		}
		// A currency other than CASH or GEMS leaves both icons in their previous state.
		if (LuxuryGift.currency == Currencies.CASH) {
			cashSprite.gameObject.SetActive(true);
			gemSprite.gameObject.SetActive(false);
		} else if (LuxuryGift.currency == Currencies.GEMS) {
			cashSprite.gameObject.SetActive(false);
			gemSprite.gameObject.SetActive(true);
		}

		if (GameData.Instance.playerData.isPurchaseDone) {
			AdText.SetActive(false);		}

		SetCarSprites ();

	}

	public void OnBuyLuxuryGiftPress()
	{
		RaceSoundsManager.Instance.PlayButtonSound();
		Prime31.StoreManager.Instance.PurchaseProduct (LuxuryGift.key, gameObject, "successfullyPurchasedLuxuryGift", false);
	}
	
	public void RestoreButtonPress() {
		RaceSoundsManager.Instance.PlayButtonSound();
		Prime31.StoreManager.Instance.RestorePurchase (LuxuryGift.key, gameObject, "successfullyPurchasedLuxuryGift", false);
	}
	
	
	/// <summary>
	/// Entry points that only show a message; RestoreSuccess also runs the full reward path below.
	/// </summary>
	public void AlreadyOwned() {
		MenusManager.Instance.InfoMessageMenu.GetComponent<InfoMessage> ().ShowMessage ("You already owned this item. Restore it for free.");
	}
	public void RestoreSuccess() {
		MenusManager.Instance.InfoMessageMenu.GetComponent<InfoMessage> ().ShowMessage ("Item successfully restored.");
		successfullyPurchasedLuxuryGift();
	}
	
	public void RestoreFailed() {
		MenusManager.Instance.InfoMessageMenu.GetComponent<InfoMessage> ().ShowMessage ("Restore failed. Buy this item.");
	}

	/// <summary>
	/// Activates one sprite per gift car index; extra sprites keep their previous active state.
	/// </summary>
	void SetCarSprites()
	{
		for (int i = 0; i < LuxuryGift.giftCarsIndexes.Length; i++) {
			carSprite[i].gameObject.SetActive(true);
		}
	}

	public void RestoreIt()
	{
		successfullyPurchasedLuxuryGift ();
	}
	
	/// <summary>
	/// Order matters: the flag is set before SetData runs, so the refresh shows the bought state,
	/// and Save runs last.
	/// </summary>
	public void successfullyPurchasedLuxuryGift()
	{
		PlayerPrefs.SetInt(prefsKey,1);
		Debug.Log ("Luxury Gift Purchased Successfully");
		
		
		GameData.Instance.playerData.isPurchaseDone = true;

		if (LuxuryGift.currency == Currencies.CASH) {
			GameData.Instance.playerData.totalCash += LuxuryGift.rewardCurrency;
		} else if (LuxuryGift.currency == Currencies.GEMS) {
			GameData.Instance.playerData.totalGems += LuxuryGift.rewardCurrency;
		}
		MenusManager.Instance.ShopMenu.GetComponent<ShopMenuData>().SetData ();



		// Random mode unlocks at most one car. With indexes {3,7,9}, a roll of 1 picks car 7; if
		// car 7 is already unlocked, the first locked car in list order, such as 3, is unlocked
		// instead. If none is locked, nothing changes.
		if (LuxuryGift.chooseRandomOneCar == true) {
			int random_vehicle = Random.Range(0,LuxuryGift.giftCarsIndexes.Length); 
			if (GameData.Instance.playerVehiclesInMenu [LuxuryGift.giftCarsIndexes [random_vehicle]].vehilceProperties.Locked) {
				GameData.Instance.playerVehiclesInMenu [LuxuryGift.giftCarsIndexes [random_vehicle]].vehilceProperties.Locked = false;
				if(LuxuryGift.isAllPaintUnlock==true)
				{
					UnlockColors(random_vehicle);
				}
			}
			else{
				for(int i=0;i<LuxuryGift.giftCarsIndexes.Length;i++)
				{
					if(GameData.Instance.playerVehiclesInMenu [LuxuryGift.giftCarsIndexes [i]].vehilceProperties.Locked)
					{
						GameData.Instance.playerVehiclesInMenu[LuxuryGift.giftCarsIndexes[i]].vehilceProperties.Locked=false;
						if(LuxuryGift.isAllPaintUnlock==true)
						{
							UnlockColors(i);
						}
						break;
					}
				}
			}
		} else {
			// Otherwise every locked gift car is unlocked.
			for (int i = 0; i < LuxuryGift.giftCarsIndexes.Length; i++) {
				if (GameData.Instance.playerVehiclesInMenu [LuxuryGift.giftCarsIndexes [i]].vehilceProperties.Locked) {
					GameData.Instance.playerVehiclesInMenu [LuxuryGift.giftCarsIndexes [i]].vehilceProperties.Locked = false;
					if(LuxuryGift.isAllPaintUnlock==true)
					{
						UnlockColors(i);
					}
				}
				
			}
		}

		SetData ();
		GameData.Instance.Save();
	}

	/// <summary>
	/// vehicleIndex is a position in giftCarsIndexes, not an index into playerVehiclesInMenu.
	/// </summary>
	void UnlockColors(int vehicleIndex)
	{
		int len = GameData.Instance.playerVehiclesInMenu [LuxuryGift.giftCarsIndexes [vehicleIndex]].vehilceProperties.vehicleColors.Length;
		for (int i = 0; i < len; i++) {
			GameData.Instance.playerVehiclesInMenu [LuxuryGift.giftCarsIndexes [vehicleIndex]].vehilceProperties.vehicleColors [i].Locked = false;
		}
	}

}
