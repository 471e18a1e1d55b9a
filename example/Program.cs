// The start: does the host's part that Unity does, and plays the game once, start to end,
// through the game's own classes, printing what the screens show.
using System;
using System.IO;
using ModeSelectionLoadingData;
using RacingGameKit;
using RacingGameKit.RGKCar;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Seconds per step; every Engine.Step call in the run advances by this much.
	/// </summary>
	const float Frame = 0.1f;

	public static int Main()
	{
		// The save folder sits three directories above the build output. It must be set before
		// GameScenes.Build, because GameData reads the save file when its object is activated
		// there.
		Application.persistentDataPath = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "save"));
		GameScenes.Build();
		Engine.Step(Frame);
		TapjoyUnity.Tapjoy.Connect();

		// The menu scene: balances, menu music, then the daily gift when one is due.
		Application.LoadLevel(SingeltonBase<SceneManager>.Instance.MenuScene);
		Engine.Step(Frame);
		MenusManager menus = SingeltonBase<MenusManager>.Instance;
		MainMenuData mainMenu = UnityEngine.Object.FindObjectOfType<MainMenuData>();
		Print("Main menu", "cash " + mainMenu.LblCash.text + ", gems " + mainMenu.LblDiamonds.text + ", music " + SingeltonBase<RaceSoundsManager>.Instance.musicSource.clip.name);
		// 2.1 s is 21 steps. The gift screen is open afterwards only if something showed it during
		// them.
		Run(2.1f);
		if (menus.DailyGift.activeSelf)
		{
			DailyRewardMenuData gift = menus.DailyGift.GetComponent<DailyRewardMenuData>();
			// Read before claiming, because OnClaimPress advances dailyRewardDay and wraps 7 back
			// to 0.
			DailyRewardItem today = gift.DailyRewardItems[SingeltonBase<GameData>.Instance.playerData.dailyRewardDay];
			Print("Daily gift", today.DayLabel.text + ": " + (today.isCarReward ? "a car" : today.rewardType.label.text + " " + today.rewardType.currency));
			gift.OnClaimPress();
			Engine.Step(Frame);
			Print("Main menu", "cash " + mainMenu.LblCash.text + ", gems " + mainMenu.LblDiamonds.text);
		}
		else
		{
			Print("Daily gift", "none due today");
		}

		// A Classic level picked as the mode selection does; the loading screen starts it.
		ModesSelectedData level = SingeltonBase<ModesSelectedData>.Instance;
		level.modeName = "Career";
		level.levelName = "Classic";
		level.levelType = CustomTypes.LevelTypes.CLASSIC;
		level.TrackName = GameScenes.Track;
		// A Classic level's record is a rank, so the targets run from 1st place for three stars to
		// 3rd place for one.
		level.TargetForThreeStars = 1;
		level.TargetForTwoStars = 2;
		level.TargetForOneStars = 3;
		// LoadingMenuData waits 0.1 s before loading the track and shows the HUD once it has
		// loaded, so 0.3 s covers both.
		menus.ShowMenu(mainMenu.gameObject, menus.ModeSelecionLoadingMenu);
		Run(0.3f);
		HudMenuData hud = menus.HudMenu.GetComponent<HudMenuData>();
		Race_Manager race = UnityEngine.Object.FindObjectOfType<Race_Manager>();
		Print("HUD", "position " + hud.positionLabel.text + ", lap " + hud.lapLabel.text + ", countdown " + race.CurrentCount);

		// The intro's four shots, then the countdown's last second.
		CamAnimation intro = UnityEngine.Object.FindObjectOfType<CamAnimation>();
		// Starting at -1 makes the first active shot print. FindIndex gives -1 while no shot is
		// shown, and the check skips that case.
		int shot = -1;
		while (!race.IsRaceStarted)
		{
			Engine.Step(Frame);
			int current = Array.FindIndex(intro.points, p => p.activeSelf);
			if (current != shot && current >= 0)
			{
				shot = current;
				Print("Intro", "shot " + (shot + 1) + ", countdown " + race.CurrentCount);
			}
		}
		Print("Start", "music " + SingeltonBase<RaceSoundsManager>.Instance.musicSource.clip.name + ", intro " + (intro.gameObject.activeSelf ? "on" : "done"));

		// The race: the accelerator held, the racers moved as the physics would.
		VehicleHudInput.isAccelPress = true;
		RGKCar_Engine carEngine = race.Player1.GetComponent<RGKCar_Engine>();
		// Speeds are in metres per second: the player starts from standstill, Rossi holds 32 and
		// Lauda 14. The cars array needs both rivals, which the Classic level provides.
		float[] speeds = { 0f, 32f, 14f };
		GameObject[] cars = { race.Player1, race.aiRacers[0], race.aiRacers[1] };
		string lastPosition = "";
		GameObject airCollider = GameObject.Find("AirCollider");
		Collider ground = UnityEngine.Object.FindObjectOfType<Collider>();
		while (!menus.RaceOverMenu.activeSelf)
		{
			// Full throttle adds 0.6 m/s a step and reaches the 30 m/s cap after 50 steps (5 s).
			// Rossi at 32 m/s stays ahead, while Lauda at 14 m/s is overtaken.
			speeds[0] = Math.Min(30f, speeds[0] + carEngine.Throttle * 6f * Frame);
			// For example, 30 m/s shows as 108 km/h.
			carEngine.SpeedAsKM = speeds[0] * 3.6f;
			for (int i = 0; i < cars.Length; i++)
			{
				Racer_Detail detail = cars[i].GetComponent<Racer_Register>().RacerDetail;
				detail.RacerDistance += speeds[i] * Frame;
				// For example, 650 m gives 1 + 1, which is lap 2.
				detail.RacerLap = 1 + Mathf.FloorToInt(detail.RacerDistance / GameScenes.LapLength);
				cars[i].transform.position = new Vector3(0, 0, detail.RacerDistance);
			}
			// A jump over the hill: the wheels leave the ground and touch it again 1.5 s later.
			if (Math.Abs(Time.time - 20f) < Frame / 2)
			{
				// The half-frame window matches a single step, once at 20 s and once at 21.5 s.
				airCollider.SendMessage("OnTriggerExit", ground);
			}
			else if (Math.Abs(Time.time - 21.5f) < Frame / 2)
			{
				airCollider.SendMessage("OnTriggerStay", ground);
				Print("Jump", "air time " + race.Player1.GetComponent<VehicleDataGameplay>().airTime + " s");
			}
			Engine.Step(Frame);
			// Printed only when the position text changes while the HUD is shown.
			if (hud.positionLabel.text != lastPosition && menus.HudMenu.activeSelf)
			{
				lastPosition = hud.positionLabel.text;
				Print("HUD", "position " + hud.positionLabel.text + (hud.PositionChangeLabel.text != "" ? " (" + hud.PositionChangeLabel.text + ")" : "") + ", lap " + hud.lapLabel.text + ", speed " + hud.speedLabel.text + ", time " + hud.currentTimeLabel.text);
			}
		}
		VehicleHudInput.isAccelPress = false;
		Print("Race over", "finished " + race.Player1.GetComponent<Racer_Register>().RacerDetail.RacerStanding + " in " + hud.currentTimeLabel.text);

		// The rating prompt, skipped; then the results.
		Run(1.6f);
		// The prompt appears only while the saved isRateUsDone flag is false.
		if (menus.RateUsMenu.activeSelf)
		{
			Print("Rate us", "shown; Skip");
			menus.RateUsMenu.GetComponent<RateUsMenuListner>().SkipClicked();
		}
		RankMenuData rank = menus.RankMenu.GetComponent<RankMenuData>();
		// Stars are counted as the results' active star sprites.
		Print("Results", "rank " + rank.rankLabel.text + ", stars " + Array.FindAll(rank.starSprites, s => s.gameObject.activeSelf).Length + ", safe drive " + rank.safeDriveScoreLabel.text + ", air time " + rank.airTimeScoreLabel.text + ", bonus " + rank.bonusLabel.text + ", cash " + rank.LblCash.text);

		// Continue: an ad, the menu scene, the vehicle selection.
		menus.RankMenu.GetComponent<RankMenuListener>().OnContinuePress();
		Run(0.2f);
		Print("Menu", (menus.VehicleSelectionMenu.activeSelf ? "vehicle selection" : "main menu") + ", cash " + menus.VehicleSelectionMenu.GetComponent<VehicleSelectionMenuData>().LblCash.text + ", music " + SingeltonBase<RaceSoundsManager>.Instance.musicSource.clip.name);

		// The exit code is 1 when any script error was collected during the run, and 0 otherwise.
		if (Engine.Exceptions.Count > 0)
		{
			Console.WriteLine(Engine.Exceptions.Count + " script error(s); the first: " + Engine.Exceptions[0]);
			return 1;
		}
		return 0;
	}

	static void Run(float seconds)
	{
		// The 0.001 margin keeps rounding in the summed t from adding a step; for example,
		// Run(0.3f) takes exactly 3 steps.
		for (float t = 0; t < seconds - 0.001f; t += Frame)
		{
			Engine.Step(Frame);
		}
	}

	static void Print(string screen, string text)
	{
		// For example, the output looks like "[ 20.0s] Jump       air time …": the time is padded
		// to five characters and the screen name to eleven.
		Console.WriteLine("[" + Time.time.ToString("F1").PadLeft(5) + "s] " + screen.PadRight(11) + text);
	}
}
