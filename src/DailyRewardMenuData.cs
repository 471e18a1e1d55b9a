using System;
using UnityEngine;

/// <summary>
/// The daily gift screen: one reward a day, claimed in day order, starting over after the last.
/// </summary>
public class DailyRewardMenuData : MonoBehaviour
{
	/// <summary>
	/// The rewards in day order.
	/// </summary>
	public DailyRewardItem[] DailyRewardItems;

	/// <summary>
	/// Marks the days already claimed and, when a reward is due, today's.
	/// </summary>
	void OnEnable()
	{
		int day = SingeltonBase<GameData>.Instance.playerData.dailyRewardDay;
		bool available = isRewardAvailable();
		for (int i = 0; i < DailyRewardItems.Length; i++)
		{
			DailyRewardItems[i].isClaimed = i < day;
			DailyRewardItems[i].isAvailable = i == day && available;
			DailyRewardItems[i].SetData();
		}
	}

	/// <summary>
	/// True once a day has passed since the last claim; a new player's last claim is
	/// DateTime.MinValue, so a reward is due at once.
	/// </summary>
	public bool isRewardAvailable()
	{
		return DateTime.Now - SingeltonBase<GameData>.Instance.playerData.lastDailyRewardTime >= TimeSpan.FromDays(1);
	}

	public void OnClaimPress()
	{
		if (!isRewardAvailable())
		{
			return;
		}

		DailyRewardItems[SingeltonBase<GameData>.Instance.playerData.dailyRewardDay].OnClaim();

		SingeltonBase<GameData>.Instance.playerData.dailyRewardDay++;
		if (SingeltonBase<GameData>.Instance.playerData.dailyRewardDay >= DailyRewardItems.Length)
		{
			SingeltonBase<GameData>.Instance.playerData.dailyRewardDay = 0;
		}
		SingeltonBase<GameData>.Instance.playerData.lastDailyRewardTime = DateTime.Now;
		SingeltonBase<GameData>.Instance.Save();

		SingeltonBase<MenusManager>.Instance.HideMenu(gameObject);
	}
}
