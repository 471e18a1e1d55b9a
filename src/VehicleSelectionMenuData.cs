using UnityEngine;

/// <summary>
/// The showroom screen where the player picks a vehicle; shows the balances and unlocks vehicles
/// won elsewhere.
/// </summary>
public class VehicleSelectionMenuData : MonoBehaviour
{
	/// <summary>
	/// Set when the screen is reached from a race rather than from the main menu.
	/// </summary>
	public bool comeFromGame;

	public UILabel LblCash;
	public UILabel LblDiamonds;

	void OnEnable()
	{
		SetData();
	}

	public void SetData()
	{
		LblCash.text = SingeltonBase<GameData>.Instance.playerData.totalCash.ToString();
		LblDiamonds.text = SingeltonBase<GameData>.Instance.playerData.totalGems.ToString();
	}

	/// <summary>
	/// Unlocks menu vehicle index, saves and refreshes the screen.
	/// </summary>
	public void unlockVehicle(int index)
	{
		SingeltonBase<GameData>.Instance.playerVehiclesInMenu[index].vehilceProperties.Locked = false;
		SingeltonBase<GameData>.Instance.Save();
		SetData();
	}
}
