using System;
using UnityEngine;
using CustomTypes;

/// <summary>
/// Everything saved about the player; a new instance holds the values a new player starts on.
/// </summary>
[Serializable]
public class PlayerData
{
	public int totalCash = 1000;
	public int totalGems = 20;
	/// <summary>
	/// The stars of every level's record.
	/// </summary>
	public int totalStars
	{
		get
		{
			int stars = 0;
			foreach (SavedMode mode in ModesToSave.modes)
			{
				foreach (SavedLevel level in mode.levels)
				{
					stars += level.starsCollected;
				}
			}
			return stars;
		}
	}
	/// <summary>
	/// Index into ShopMenuData.VIPLevels.
	/// </summary>
	public int VIPLevel = 0;

	public bool isRateUsDone = false;
	public bool isPurchaseDone = false;

	//settings
	public bool isVibrator = true;
	public bool isAutoAcceleration = false;
	public CustomTypes.ControlType controlType = CustomTypes.ControlType.TOUCH;
	public float sensitivity = 0.5f;
	public GraphicsQuality graphicsQuality = GraphicsQuality.HIGH;
	public bool isMotionBlur = true;
	public float soundVolume = 1f;
	public float musicVolume = 1f;

	//records of every level
	public SavedModes ModesToSave = new SavedModes();

	/// <summary>
	/// One a menu vehicle; GameData sizes it when it wakes.
	/// </summary>
	public PlayerVehicle[] playerVehicles = new PlayerVehicle[0];

	//daily reward
	/// <summary>
	/// Index of the next day to claim, from 0.
	/// </summary>
	public int dailyRewardDay = 0;
	/// <summary>
	/// When the last daily reward was claimed, in ticks (JsonUtility saves no DateTime); 0, i.e.
	/// DateTime.MinValue, for a new player.
	/// </summary>
	public long lastDailyRewardTicks;
	public DateTime lastDailyRewardTime
	{
		get { return new DateTime(lastDailyRewardTicks); }
		set { lastDailyRewardTicks = value.Ticks; }
	}

	/// <summary>
	/// Adds amount plus percent of it, rounded down, e.g. 200 at 15 percent adds 230.
	/// </summary>
	public void Add(Currencies currency, int amount, float percent)
	{
		int total = amount + Mathf.FloorToInt(amount * percent / 100f);
		if (currency == Currencies.CASH)
		{
			totalCash += total;
		}
		else if (currency == Currencies.GEMS)
		{
			totalGems += total;
		}
	}

	/// <summary>
	/// Takes amount less percent of it (the discount rounded down, e.g. 600 at 10 percent costs
	/// 540), only where the balance covers that; returns whether it did.
	/// </summary>
	public bool Deduct(Currencies currency, int amount, float percent)
	{
		int cost = amount - Mathf.FloorToInt(amount * percent / 100f);
		if (currency == Currencies.CASH)
		{
			if (totalCash >= cost)
			{
				totalCash -= cost;
				return true;
			}
		}
		else if (currency == Currencies.GEMS)
		{
			if (totalGems >= cost)
			{
				totalGems -= cost;
				return true;
			}
		}
		return false;
	}
}

/// <summary>
/// The saved records of the five modes, as the HUD knows them: classic, 1 vs 1, elimination, time
/// trial and free drive.
/// </summary>
[Serializable]
public class SavedModes
{
	public SavedMode[] modes;

	public SavedModes()
	{
		modes = new SavedMode[5];
		for (int i = 0; i < modes.Length; i++)
		{
			modes[i] = new SavedMode();
		}
	}
}

/// <summary>
/// The saved records of one mode's ten levels.
/// </summary>
[Serializable]
public class SavedMode
{
	public SavedLevel[] levels;

	public SavedMode()
	{
		levels = new SavedLevel[10];
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i] = new SavedLevel();
		}
	}
}

/// <summary>
/// A level's best result: stars and the record in the mode's own unit (rank, metres or seconds).
/// </summary>
[Serializable]
public class SavedLevel
{
	public int starsCollected;
	public int Rank;
}

/// <summary>
/// The player's state of one menu vehicle.
/// </summary>
[Serializable]
public class PlayerVehicle
{
	public VehicleRepair vehicleRepair = new VehicleRepair();
}
