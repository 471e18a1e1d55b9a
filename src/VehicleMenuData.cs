using System;
using CustomTypes;

/// <summary>
/// A vehicle as the menus show it; its properties are saved with the player's data.
/// </summary>
[Serializable]
public class VehicleMenuData
{
	public VehicleProperties vehilceProperties = new VehicleProperties();
}

[Serializable]
public class VehicleProperties
{
	public string spriteName = "";
	public bool Locked;
	public VehicleColor[] vehicleColors = new VehicleColor[0];
	public VehicleRepair repair = new VehicleRepair();
}

/// <summary>
/// A paint of a vehicle.
/// </summary>
[Serializable]
public class VehicleColor
{
	public bool Locked;
}

/// <summary>
/// Repair terms and state: the full price in its currency, the gem price to finish at once, the
/// time a repair takes in minutes and, while repairing, when it is done (kept in ticks, as
/// JsonUtility saves no DateTime). RepairedLevel 1 is whole.
/// </summary>
[Serializable]
public class VehicleRepair
{
	public Currencies currency;
	public int MaxPriceForFullRepairing;
	public int GemPriceToFinish;
	public int timeForRepairing;
	public bool isRepairing;
	public long repairTicks;
	public DateTime repairTime
	{
		get { return new DateTime(repairTicks); }
		set { repairTicks = value.Ticks; }
	}
	public float RepairedLevel = 1;
}
