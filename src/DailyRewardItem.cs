/*
 * One entry in a daily reward list. On enable it shows a tick when claimed and a highlight when
 * available. OnClaim grants either a vehicle unlock or the configured cash or gem amount, then
 * logs an analytics resource event.
 */
using UnityEngine;

public class DailyRewardItem : MonoBehaviour {
    public UILabel DayLabel;
    public UISprite tickSprite;
    public UISprite RewardActiveSprite;
    public CustomTypes.CurrencyPrice rewardType;
    public int day;
    public bool isClaimed;
    public bool isAvailable;

    public bool isCarReward;
    public int RewardCarIndex;

    void OnEnable()
    {
        SetData();
    }

    public void SetData()
    {
        tickSprite.gameObject.SetActive(isClaimed);
        RewardActiveSprite.gameObject.SetActive(isAvailable);
        // Car rewards skip rewardType.SetData, so rewardType only matters for currency rewards.
        if (!isCarReward)
        {
            rewardType.SetData();
        }        
    }

    public void OnClaim()
    {
        if (isCarReward)
        {
            SingeltonBase<MenusManager>.Instance.VehicleSelectionMenu.GetComponent<VehicleSelectionMenuData>().unlockVehicle(RewardCarIndex);
            // The vehicle is logged as a quantity of 1, whatever RewardCarIndex is.
            SingeltonBase<GAManager>.Instance.LogResourceEvent(false, "Vehicle", 1, "VehicleReward", "DailyGift");
        }
        else
        {
            // The totals are changed directly instead of through playerData.Add, and nothing here
            // saves them.
            if (rewardType.currency == CustomTypes.Currencies.CASH)
            {
                SingeltonBase<GameData>.Instance.playerData.totalCash += rewardType.value;
            }
            else if (rewardType.currency == CustomTypes.Currencies.GEMS)
            {
                SingeltonBase<GameData>.Instance.playerData.totalGems += rewardType.value;
            }
            // The event is logged for any currency, including one that matched neither branch
            // above and added nothing.
            SingeltonBase<GAManager>.Instance.LogResourceEvent(false, rewardType.currency.ToString(), rewardType.value, "CurrencyReward", "DailyGift");
        }      
    }
	// Update is called once per frame
	void Update () {
	}
}
