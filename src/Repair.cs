/*
 * Drives the repair panel for the selected vehicle. SetData prices the repair from the damage
 * left, fills the bar and picks one of three button layouts. OnRepairPress pays and starts a timed
 * repair, FixedUpdate counts it down and calls Repaired once the time passes, and
 * FinishRepairNowPress pays gems to end it at once. Repair state is held in two places, the menu
 * vehicle's repair data and the saved player vehicle's vehicleRepair, both indexed by
 * selectedVehicleIndex, and Repaired sets the repaired level in both.
 */
using UnityEngine;
using System;
using CustomTypes;

public class Repair : MonoBehaviour {

	public UIProgressBar repairBar;
	public UISprite gemSprite;
	public UISprite cashSprite;
	public UILabel priceLabel;
	public GameObject repairButton;
	public GameObject priceButton;
	public GameObject VideoAdButton;
	public GameObject repairFinishButton;
	public GameObject finishPrice;
	public UILabel finishPriceLabel;	
	public UILabel repairFinishTimeLabel;
	public float fillSpeed = 0.01f;
	public string messageForRepair = "Do you want to repair?";
	
	/// <summary>
	/// Repair cost set by SetData and charged by OnRepairPress, so SetData must have run since the
	/// repaired level last changed.
	/// </summary>
	int price;
	
	void OnEnable()
	{
		SetData ();
	}
	
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Polls every physics step while a repair runs. The label uses only the Minutes and Seconds
	/// parts without padding, so 3 minutes 5 seconds shows as 3:5.
	/// </summary>
	void FixedUpdate()
	{
		if(SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.isRepairing)
		{
			TimeSpan repairSpan =  SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.repairTime - DateTime.Now;				
			string countDown = repairSpan.Minutes + ":" + repairSpan.Seconds;		
			repairFinishTimeLabel.text = countDown;	
			
			// Once the finish time has passed, Repaired clears isRepairing, so later steps skip
			// this block.
			if(DateTime.Now > SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.repairTime)
			{
				Repaired ();
			}
		}
		
	}
	
	public void SetData()
	{		
		finishPriceLabel.text = SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.GemPriceToFinish.ToString();
		
		// For any currency other than cash or gems, both sprites keep their previous state.
		if(SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.currency == Currencies.CASH)
		{
			cashSprite.gameObject.SetActive(true);
			gemSprite.gameObject.SetActive(false);			
		}
		else if(SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.currency == Currencies.GEMS)
		{
			cashSprite.gameObject.SetActive(false);
			gemSprite.gameObject.SetActive(true);			
		}
		
		// Example: MaxPriceForFullRepairing 500 and RepairedLevel 0.35 give damageLevel 0.65 and a
		// price of 325, rounded down. A RepairedLevel of 1 gives a price of 0.
		float damageLevel = 1-SingeltonBase<GameData>.Instance.playerData.playerVehicles[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehicleRepair.RepairedLevel;
		price = Mathf.FloorToInt(SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.MaxPriceForFullRepairing * damageLevel);
		priceLabel.text = price.ToString();
		
		// Animates the bar from its current value to the saved repaired level at fillSpeed.
		repairBar.GetComponent<ProgressBarFilling>().FillProgressBar (repairBar, repairBar.value, SingeltonBase<GameData>.Instance.playerData.playerVehicles[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehicleRepair.RepairedLevel,fillSpeed);
		
		// isRepairing is tested first, so a running repair shows only the finish-now button and
		// its price. A fully repaired vehicle shows no repair buttons, and any other state shows
		// the repair, price and video-ad buttons.
		if(SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.isRepairing)
		{
			repairButton.SetActive(false);
			priceButton.SetActive(false);
			VideoAdButton.SetActive(false);
			repairFinishButton.SetActive(true);
			finishPrice.SetActive(true);
		}
		else if(SingeltonBase<GameData>.Instance.playerData.playerVehicles[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehicleRepair.RepairedLevel>=1)
		{
			repairButton.SetActive(false);
			priceButton.SetActive(false);
			VideoAdButton.SetActive(false);
			repairFinishButton.SetActive(false);
			finishPrice.SetActive(false);
		}
		else
		{
			repairButton.SetActive(true);
			priceButton.SetActive(true);
			VideoAdButton.SetActive(true);
			repairFinishButton.SetActive(false);
			finishPrice.SetActive(false);
		}
	}
	
	public void OnRepairPress()
	{
		// Deduct reports whether the player could pay. On failure, only the message is shown and
		// nothing else changes.
		bool deductionState = SingeltonBase<GameData>.Instance.playerData.Deduct(SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.currency, price, SingeltonBase<MenusManager>.Instance.ShopMenu.GetComponent<ShopMenuData>().VIPLevels [SingeltonBase<GameData>.Instance.playerData.VIPLevel].CarDamage);
		
		if(deductionState)
		{
			ConfirmationMessageYes();
			// The event label numbers cars from 1, so index 0 logs as Car-1.
			SingeltonBase<GAManager>.Instance.LogResourceEvent(true , SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.currency.ToString(), price , "Repair" , "RepairButton-Repair_Car-"+(SingeltonBase<GameData>.Instance.selectedVehicleIndex+1));
		}
		else
		{
			SingeltonBase<MenusManager>.Instance.InfoMessageMenu.GetComponent<InfoMessage>().ShowMessage("You don't have enough resources!");
		}
	}
	
	public void FinishRepairNowPress()
	{
		// GemPriceToFinish is rounded down for the charge: 12.9 costs 12 gems.
		bool deductionState = SingeltonBase<GameData>.Instance.playerData.Deduct(Currencies.GEMS, Mathf.FloorToInt(SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.GemPriceToFinish),0);
		
		if(deductionState)
		{
			Repaired();
			
			SingeltonBase<GAManager>.Instance.LogResourceEvent(true, Currencies.GEMS.ToString(), SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.GemPriceToFinish , "Repair", "RepairButton-FinishNow_Car-"+(SingeltonBase<GameData>.Instance.selectedVehicleIndex+1));						
		}
		else
		{
			SingeltonBase<MenusManager>.Instance.InfoMessageMenu.GetComponent<InfoMessage>().ShowMessage("You don't have enough resources!");
		}
	}
	
	public void ConfirmationMessageYes()
	{
		SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.repairTime = DateTime.Now;
		// The finish time is now plus timeForRepairing minutes: a value of 15 at 10:00 gives
		// 10:15.
		SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.repairTime = SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.repairTime.AddMinutes(SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.timeForRepairing);
		// SetData runs before isRepairing is set, so it picks the idle button layout. The lines at
		// the end of this method then switch to the repairing layout directly.
		SetData();
		SingeltonBase<MenusManager>.Instance.VehicleSelectionMenu.GetComponent<VehicleSelectionMenuData>().SetData ();		
		SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.isRepairing = true;
		SingeltonBase<GameData>.Instance.Save();
		
		repairButton.SetActive(false);
		priceButton.SetActive(false);
		VideoAdButton.SetActive(false);
		repairFinishButton.SetActive(true);
		finishPrice.SetActive(true);
	}
	
	/// <summary>
	/// Ends a repair. Both repaired-level fields become 1 and isRepairing is cleared before
	/// SetData, so SetData shows the fully repaired layout; then the vehicle menu is refreshed and
	/// the data saved.
	/// </summary>
	void Repaired()
	{
		SingeltonBase<GameData>.Instance.playerData.playerVehicles[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehicleRepair.RepairedLevel = 1;
		SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.isRepairing = false;
		
		SingeltonBase<GameData>.Instance.playerVehiclesInMenu[SingeltonBase<GameData>.Instance.selectedVehicleIndex].vehilceProperties.repair.RepairedLevel = 1;
		SetData ();
		SingeltonBase<MenusManager>.Instance.VehicleSelectionMenu.GetComponent<VehicleSelectionMenuData>().SetData ();		
		SingeltonBase<GameData>.Instance.Save();
	}
}
