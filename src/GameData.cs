using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The player's data and the vehicles of the menus; Save writes both to a file under
/// Application.persistentDataPath and GameData reads them back when it wakes, so they outlive a
/// restart.
/// </summary>
public class GameData : SingeltonBase<GameData>
{
	public PlayerData playerData = new PlayerData();
	public VehicleMenuData[] playerVehiclesInMenu = new VehicleMenuData[0];
	public int selectedVehicleIndex;

	/// <summary>
	/// The race's player car and its Race_Manager, set when that car wakes.
	/// </summary>
	[HideInInspector]
	public GameObject playerVehicle;
	[HideInInspector]
	public RacingGameKit.Race_Manager raceManager;

	const string saveFileName = "GameData.json";

	/// <summary>
	/// What the save file holds: the player's data and each menu vehicle's properties, by index.
	/// </summary>
	[Serializable]
	public class SavedGame
	{
		public PlayerData playerData;
		public VehicleProperties[] vehiclesProperties;
	}

	public override void Awake()
	{
		base.Awake();
		Load();
		SetPlayerVehicles();
	}

	public void Save()
	{
		SavedGame savedGame = new SavedGame();
		savedGame.playerData = playerData;
		savedGame.vehiclesProperties = new VehicleProperties[playerVehiclesInMenu.Length];
		for (int i = 0; i < playerVehiclesInMenu.Length; i++)
		{
			savedGame.vehiclesProperties[i] = playerVehiclesInMenu[i].vehilceProperties;
		}

		File.WriteAllText(SavePath(), JsonUtility.ToJson(savedGame));
	}

	/// <summary>
	/// Reads the save file back if there is one; menu vehicle i gets saved properties i where both
	/// exist.
	/// </summary>
	void Load()
	{
		string path = SavePath();
		if (!File.Exists(path))
		{
			return;
		}

		SavedGame savedGame = JsonUtility.FromJson<SavedGame>(File.ReadAllText(path));
		playerData = savedGame.playerData;
		for (int i = 0; i < playerVehiclesInMenu.Length && i < savedGame.vehiclesProperties.Length; i++)
		{
			playerVehiclesInMenu[i].vehilceProperties = savedGame.vehiclesProperties[i];
		}
	}

	/// <summary>
	/// Makes playerData.playerVehicles one entry a menu vehicle, keeping the saved ones and adding
	/// whole ones for the rest.
	/// </summary>
	void SetPlayerVehicles()
	{
		PlayerVehicle[] vehicles = new PlayerVehicle[playerVehiclesInMenu.Length];
		for (int i = 0; i < vehicles.Length; i++)
		{
			if (i < playerData.playerVehicles.Length)
			{
				vehicles[i] = playerData.playerVehicles[i];
			}
			else
			{
				vehicles[i] = new PlayerVehicle();
			}
		}
		playerData.playerVehicles = vehicles;
	}

	string SavePath()
	{
		return Path.Combine(Application.persistentDataPath, saveFileName);
	}
}
