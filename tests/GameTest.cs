using System;
using System.IO;
using CustomTypes;
using ModeSelectionLoadingData;
using RacingGameKit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine with its own save folder and the game's managers, screens
/// and scenes as the example builds them; it ends with no script error left unseen.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly MenusManager menus;
	protected readonly GameData data;

	protected GameTest()
	{
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "racing-tests", Guid.NewGuid().ToString("N"));
		VehicleHudInput.isReset = false;
		VehicleHudInput.isCameraChange = false;
		new GameObject().AddComponent<VehicleHudInput>().ResetInputValues();
		GameScenes.Build();
		menus = SingeltonBase<MenusManager>.Instance;
		data = SingeltonBase<GameData>.Instance;
	}

	public virtual void Dispose()
	{
		Assert.Empty(Engine.Exceptions);
	}

	protected static void Step(float seconds)
	{
		for (float t = 0; t < seconds - 0.001f; t += 0.1f)
		{
			Engine.Step(0.1f);
		}
	}

	/// <summary>
	/// Picks a level as the mode selection does and lets the loading screen load the track and
	/// show the HUD; the countdown has begun.
	/// </summary>
	protected static Race_Manager StartLevel(string levelName, LevelTypes type)
	{
		ModesSelectedData level = SingeltonBase<ModesSelectedData>.Instance;
		level.levelName = levelName;
		level.levelType = type;
		level.TrackName = GameScenes.Track;
		SingeltonBase<MenusManager>.Instance.ModeSelecionLoadingMenu.SetActive(true);
		Step(0.3f);
		return UnityEngine.Object.FindObjectOfType<Race_Manager>();
	}

	/// <summary>
	/// StartLevel, then the intro skipped with a tap and the last second of the countdown run.
	/// </summary>
	protected static Race_Manager Race(string levelName, LevelTypes type)
	{
		Race_Manager race = StartLevel(levelName, type);
		Engine.MouseButton(true);
		Engine.Step(0.1f);
		Engine.MouseButton(false);
		Step(1.1f);
		Assert.True(race.IsRaceStarted);
		return race;
	}

	protected static Racer_Detail Detail(GameObject racer)
	{
		return racer.GetComponent<Racer_Register>().RacerDetail;
	}
}
