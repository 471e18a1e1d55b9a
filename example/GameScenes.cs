// What Unity would load from the game's scenes, built in code: the persistent managers and
// screens, the menu scene and one track scene. Missing art and sound are blank placeholders.
using System;
using CustomTypes;
using RacingGameKit;
using RacingGameKit.RGKCar;
using RacingGameKit.RGKCar.CarControllers;
using RacingGameKit.TouchDrive;
using ShopClasses;
using UnityEngine;

/// <summary>
/// Every object is built inactive and switched on only after its components' fields are set,
/// because Unity runs Awake and OnEnable when an object first becomes active, and several
/// components here read those fields there.
/// </summary>
public static class GameScenes
{
	/// <summary>
	/// Program copies this into the selected level's TrackName, which the loading screen loads. It
	/// must match the name registered in Build.
	/// </summary>
	public const string Track = "GreenHillMountain";
	/// <summary>
	/// Metres per lap. Program sets each racer's lap to 1 plus the whole laps in its distance.
	/// </summary>
	public const float LapLength = 600f;

	/// <summary>
	/// The managers and every screen of MenusManager, kept across scene loads, and the two
	/// scenes registered with the engine.
	/// </summary>
	public static void Build()
	{
		// Managers come first: GameData reads the save file when it is activated inside
		// BuildManagers, so the player data is loaded before any screen exists.
		BuildManagers();
		BuildScreens();
		// The menu scene's name comes from SceneManager's instance, so this registration and
		// Program's Application.LoadLevel call use the same name.
		Engine.RegisterScene(SingeltonBase<SceneManager>.Instance.MenuScene, BuildMenuScene);
		Engine.RegisterScene(Track, BuildTrackScene);
	}

	static void BuildManagers()
	{
		GameObject managers = Root("_Managers");
		managers.AddComponent<PreventDuplication>();
		managers.AddComponent<TapjoyEventHandler>();

		GameData gameData = managers.AddComponent<GameData>();
		string[] cars = { "car_red", "car_blue", "car_green" };
		// This must be filled before managers is activated. GameData.Awake then overwrites each
		// entry's properties from the save file by index and sizes playerData.playerVehicles to
		// the same count, three here.
		gameData.playerVehiclesInMenu = new VehicleMenuData[cars.Length];
		for (int i = 0; i < cars.Length; i++)
		{
			VehicleMenuData vehicle = new VehicleMenuData();
			vehicle.vehilceProperties.spriteName = cars[i];
			// Only the first car starts unlocked; a save file's properties replace these values.
			vehicle.vehilceProperties.Locked = i > 0;
			vehicle.vehilceProperties.vehicleColors = new VehicleColor[] { new VehicleColor(), new VehicleColor { Locked = true } };
			vehicle.vehilceProperties.repair.currency = Currencies.CASH;
			// The full repair price grows with the index: 1000, 2000 and 3000 cash.
			vehicle.vehilceProperties.repair.MaxPriceForFullRepairing = 1000 * (i + 1);
			vehicle.vehilceProperties.repair.GemPriceToFinish = 5;
			vehicle.vehilceProperties.repair.timeForRepairing = 30;
			gameData.playerVehiclesInMenu[i] = vehicle;
		}

		// Its Awake creates the music and effects AudioSources, so only the clips are set here.
		RaceSoundsManager sounds = managers.AddComponent<RaceSoundsManager>();
		sounds.buttonSound = Clip("button");
		sounds.countSound = Clip("count");
		sounds.goSound = Clip("go");
		sounds.takeOverSound = Clip("takeOver");
		sounds.opponentTakeOverSound = Clip("opponentTakeOver");
		sounds.raceOverSound = Clip("raceOver");
		sounds.menuMusic = Clip("menuMusic");
		sounds.gameplayMusic = Clip("gameplayMusic");
		// Activation wakes GameData, which loads the save and sizes the player's vehicles, and
		// RaceSoundsManager, which adds its two sources.
		managers.SetActive(true);
	}

	static void BuildScreens()
	{
		GameObject root = Root("UI Root");
		MenusManager menus = root.AddComponent<MenusManager>();

		menus.HudMenu = Screen(root, "HudMenu", typeof(HudMenuData), typeof(HudMenuListener), typeof(VehicleHudInput));
		HudMenuData hud = menus.HudMenu.GetComponent<HudMenuData>();
		hud.controlTypes = new GameObject[4];
		// Layouts 0 to 3 are touch with auto throttle, swipe without, swipe with, and touch
		// without.
		bool[] autoThrottle = { true, false, true, false };
		CustomTypes.ControlType[] layouts = { CustomTypes.ControlType.TOUCH, CustomTypes.ControlType.SWIPE, CustomTypes.ControlType.SWIPE, CustomTypes.ControlType.TOUCH };
		for (int i = 0; i < 4; i++)
		{
			hud.controlTypes[i] = Child(menus.HudMenu, "Controls" + i);
			// global:: selects the ControlType component class, as opposed to the CustomTypes enum
			// of the same name brought in by the using directive.
			global::ControlType layout = hud.controlTypes[i].AddComponent<global::ControlType>();
			layout.isAutoThrottle = autoThrottle[i];
			layout.controlType = layouts[i];
			hud.controlTypes[i].SetActive(false);
		}

		menus.PauseMenu = Screen(root, "PauseMenu");
		menus.RaceOverMenu = Screen(root, "RaceOverMenu", typeof(RaceOverMenuData));

		menus.RateUsMenu = Screen(root, "RateUsMenu", typeof(RateUsMenuData), typeof(RateUsMenuListner));
		// Star1 to Star5 for the rating prompt.
		menus.RateUsMenu.GetComponent<RateUsMenuData>().stars = Sprites(menus.RateUsMenu, "Star", 5);

		menus.RankMenu = Screen(root, "RankMenu", typeof(RankMenuData), typeof(RankMenuListener));
		// Three star sprites; Program counts the active ones as the stars earned.
		menus.RankMenu.GetComponent<RankMenuData>().starSprites = Sprites(menus.RankMenu, "Star", 3);

		menus.VehicleSelectionMenu = Screen(root, "VehicleSelectionMenu", typeof(VehicleSelectionMenuData));
		menus.ModeSelecionLoadingMenu = Screen(root, "LoadingMenu", typeof(LoadingMenuData));
		menus.InfoMessageMenu = Screen(root, "InfoMessageMenu", typeof(InfoMessage));

		menus.ShopMenu = Screen(root, "ShopMenu", typeof(ShopMenuData));
		// A new player's PlayerData.VIPLevel is 0, which selects the default entry. Levels 1 and 2
		// raise LevelReward and CarDamage to 10 and 20.
		menus.ShopMenu.GetComponent<ShopMenuData>().VIPLevels = new VIPLevel[]
		{
			new VIPLevel(),
			new VIPLevel { LevelReward = 10, CarDamage = 10 },
			new VIPLevel { LevelReward = 20, CarDamage = 20 }
		};

		menus.DailyGift = Screen(root, "DailyGift", typeof(DailyRewardMenuData));
		// Seven days; DailyRewardMenuData wraps dailyRewardDay back to 0 after the seventh claim.
		DailyRewardItem[] days = new DailyRewardItem[7];
		for (int i = 0; i < days.Length; i++)
		{
			days[i] = Child(menus.DailyGift, "Day" + (i + 1)).AddComponent<DailyRewardItem>();
			// Wire runs before DayLabel and rewardType are written, the same order Screen uses for
			// its components.
			Engine.Wire(days[i]);
			days[i].day = i + 1;
			days[i].DayLabel.text = "Day " + (i + 1);
			days[i].rewardType.currency = i % 2 == 0 ? Currencies.CASH : Currencies.GEMS;
			// Even indices give 100 cash times the day, odd ones gems equal to the day. For
			// example, day 1 gives 100 cash, day 2 gives 2 gems and day 5 gives 500 cash.
			days[i].rewardType.value = i % 2 == 0 ? 100 * (i + 1) : i + 1;
		}
		// The seventh day is flagged a car reward instead, pointing at index 2, "car_green".
		days[6].isCarReward = true;
		days[6].RewardCarIndex = 2;
		// Assigned while the screen is hidden, so the array is in place before
		// DailyRewardMenuData.OnEnable walks it.
		menus.DailyGift.GetComponent<DailyRewardMenuData>().DailyRewardItems = days;

		menus.FacebookMenu = Screen(root, "FacebookMenu");
		menus.TweetMenu = Screen(root, "TweetMenu");
		// The label that SetSocialMessage writes.
		menus.TweetMessageLabel = Child(menus.TweetMenu, "Message").AddComponent<UILabel>();
		// Each screen stays hidden because Screen deactivated it on its own; MenusManager.ShowMenu
		// shows them later.
		root.SetActive(true);
	}

	/// <summary>
	/// The menu scene: the main menu over the showroom, where a swipe turns the car.
	/// </summary>
	static void BuildMenuScene()
	{
		GameObject showroom = Root("Showroom");
		Engine.Wire(showroom.AddComponent<VehicleSwipeController>());
		GameObject mainMenu = Root("MainMenu");
		Engine.Wire(mainMenu.AddComponent<MainMenuData>());
		showroom.SetActive(true);
		mainMenu.SetActive(true);
	}

	/// <summary>
	/// The track: the race manager with the player and two rivals (one in a 1 vs 1 race; knock-outs
	/// only in an elimination race), the race camera, the touch drive manager, the player's car and
	/// the intro camera. The kit's physics is not here: the host moves the racers.
	/// </summary>
	static void BuildTrackScene()
	{
		GameObject manager = Root("_RaceManager");
		Race_Manager race = manager.AddComponent<Race_Manager>();
		race.RaceLaps = 2;
		// The level must be chosen before this scene loads, as Program does before opening the
		// loading screen.
		ModeSelectionLoadingData.ModesSelectedData level = SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance;
		if (level.levelType == LevelTypes.ELIMINATION)
		{
			// The first knock-out waits the interval plus the extra delay; for example, 30 + 15
			// gives 45 s.
			race.knockOutTime = level.NextKnockOutTime + level.InitialWaitForFirstknockout;
		}

		GameObject camera = Root("_RaceCamera");
		camera.AddComponent<Race_Camera>();
		camera.AddComponent<Camera>();
		camera.AddComponent<MotionBlur>();
		GameObject touchDrive = Root("_TouchDriveProManager");
		touchDrive.AddComponent<TouchDriveManager>();

		GameObject player = Root("PlayerCar");
		player.tag = "Player";
		VehicleDataGameplay scores = player.AddComponent<VehicleDataGameplay>();
		scores.safeDrive = 50;
		scores.participation = 100;
		player.AddComponent<Racer_Register>().RacerDetail.RacerName = "You";
		player.AddComponent<RGKCar_Engine>();
		player.AddComponent<RGKCar_Setup>();
		player.AddComponent<RGKCar_C2_MobileRaceNGUI>();
		// Program finds this child by name to send the jump's trigger messages to it.
		Child(player, "AirCollider").AddComponent<AirCollider>();
		player.transform.position = new Vector3(0, 0, 0);

		// A 1 vs 1 race has Rossi alone. Every other type gets both rivals, which Program's race
		// loop needs.
		string[] rivals = level.levelType == LevelTypes.ONEvsONE ? new[] { "Rossi" } : new[] { "Rossi", "Lauda" };
		race.aiRacers = new GameObject[rivals.Length];
		for (int i = 0; i < rivals.Length; i++)
		{
			race.aiRacers[i] = Root(rivals[i]);
			Racer_Register register = race.aiRacers[i].AddComponent<Racer_Register>();
			register.RacerDetail.RacerName = rivals[i];
			// Rivals start ahead of the player's 0 m, Rossi at 10 m and Lauda at 20 m. Their z
			// position equals that distance, as Program keeps it each step.
			register.RacerDetail.RacerDistance = 10f * (i + 1);
			race.aiRacers[i].transform.position = new Vector3(0, 0, register.RacerDetail.RacerDistance);
		}
		race.Player1 = player;
		race.oCamera1 = camera;
		camera.transform.position = new Vector3(0, 3, -8);

		GameObject ground = Root("Ground");
		// Program looks this Collider up by type and passes it in the jump's trigger messages.
		ground.AddComponent<Collider>();

		GameObject intro = Root("IntroCamera");
		CamAnimation animation = intro.AddComponent<CamAnimation>();
		// The four shots start hidden; Program reports whichever one is active while the countdown
		// runs.
		animation.points = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			animation.points[i] = Child(intro, "Shot" + (i + 1));
			animation.points[i].SetActive(false);
		}

		// Activation runs Awake and OnEnable in this order: the race manager, ground, camera and
		// touch drive manager, then the rivals and the player car, with the intro camera last.
		manager.SetActive(true);
		ground.SetActive(true);
		camera.SetActive(true);
		touchDrive.SetActive(true);
		foreach (GameObject rival in race.aiRacers)
		{
			rival.SetActive(true);
		}
		player.SetActive(true);
		intro.SetActive(true);
	}

	/// <summary>
	/// Created inactive so that components can be added and fields set before they wake; each
	/// caller activates the object itself.
	/// </summary>
	static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Left active itself, but it is active in the hierarchy only while its parent is.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// A hidden screen under the UI root with its components, their widgets wired.
	/// </summary>
	static GameObject Screen(GameObject root, string name, params Type[] components)
	{
		GameObject screen = Child(root, name);
		// Hidden on its own so that activating the UI root does not show it.
		screen.SetActive(false);
		foreach (Type type in components)
		{
			Engine.Wire(screen.AddComponent(type));
		}
		return screen;
	}

	static UISprite[] Sprites(GameObject parent, string name, int count)
	{
		UISprite[] sprites = new UISprite[count];
		for (int i = 0; i < count; i++)
		{
			// Names run from name1 up to name followed by count.
			sprites[i] = Child(parent, name + (i + 1)).AddComponent<UISprite>();
		}
		return sprites;
	}

	static AudioClip Clip(string name)
	{
		// A clip that carries only a name, which Program prints to show which music is playing.
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}
}
