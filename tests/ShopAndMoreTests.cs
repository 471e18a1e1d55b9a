/*
 * Checks shop, repair, level card, message, showroom, singleton, save and currency behaviour
 * outside a race. Menu components are built with Make, which creates them inactive and lets
 * Engine.Wire fill their references. The test then activates them, so their startup code runs
 * against wired fields. Tests change data.playerData or the menu vehicles directly, call the
 * handlers the UI buttons would call, and read labels, menu flags and balances. The expected
 * results rest on a starting balance of 1000 cash and 20 gems.
 */
using System;
using System.IO;
using CustomTypes;
using ShopClasses;
using UnityEngine;
using Xunit;

public class ShopAndMoreTests : GameTest
{
	/// <summary>
	/// Unity holds back Awake and OnEnable on an inactive object, so wiring happens first; callers
	/// activate the object themselves, directly or through a method that shows it.
	/// </summary>
	static T Make<T>(GameObject parent) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		go.transform.parent = parent.transform;
		T c = go.AddComponent<T>();
		Engine.Wire(c);
		return c;
	}

	/// <summary>
	/// Makes n plain sprites parented under the given object; callers assign the result over a
	/// component's sprite array.
	/// </summary>
	static UISprite[] Sprites(GameObject parent, int n)
	{
		UISprite[] s = new UISprite[n];
		for (int i = 0; i < n; i++)
		{
			s[i] = new GameObject().AddComponent<UISprite>();
			s[i].transform.parent = parent.transform;
		}
		return s;
	}

	InfoMessage Info
	{
		get
		{
			return menus.InfoMessageMenu.GetComponent<InfoMessage>();
		}
	}

	/// <summary>Luxury gift: shown; unpaid buy and restore give nothing; a paid one pays, unlocks and stays bought.</summary>
	[Fact]
	public void LuxuryGift()
	{
		// The gift sits under a grid inside the shop menu, and the shop is opened only after the
		// gift is filled, so the labels come from this gift.
		GameObject grid = new GameObject("Grid");
		grid.transform.parent = menus.ShopMenu.transform;
		grid.AddComponent<UIGrid>();
		LuxuryGiftBundle g = Make<LuxuryGiftBundle>(grid);
		g.LuxuryGift = new LuxuryClass { key = "lux", currency = Currencies.GEMS, rewardCurrency = 50, giftCarsIndexes = new[] { 1, 2 }, isAllPaintUnlock = true };
		g.carSprite = Sprites(g.gameObject, 2);
		g.gameObject.SetActive(true);
		menus.ShopMenu.SetActive(true);
		Assert.Equal("+50", g.rewardLabel.text);
		Assert.Equal(new[] { "car_blue", "car_green" }, Array.ConvertAll(g.carSprite, s => s.spriteName));
		Assert.True(g.gemSprite.gameObject.activeSelf && !g.cashSprite.gameObject.activeSelf);
		Assert.True(g.BuyButton.activeSelf && !g.disabledSprite.activeSelf);

		// Without payment, neither buy nor restore changes the 20 gems or unlocks car 2, and
		// restore reports failure.
		g.OnBuyLuxuryGiftPress();
		g.RestoreButtonPress();
		Assert.Equal(20, data.playerData.totalGems);
		Assert.True(data.playerVehiclesInMenu[2].vehilceProperties.Locked);
		Assert.True(menus.InfoMessageMenu.activeSelf);
		Assert.Equal("Restore failed. Buy this item.", Info.messageLabel.text);

		// Once marked paid, buying adds the 50 gem reward (20 to 70) and updates the shop's gem
		// label. It also unlocks cars 1 and 2 along with their second colour, matching the
		// all-paints flag.
		SingeltonBase<Prime31.StoreManager>.Instance.MarkPaid("lux");
		g.OnBuyLuxuryGiftPress();
		Assert.Equal(70, data.playerData.totalGems);
		Assert.Equal("70", menus.ShopMenu.GetComponent<ShopMenuData>().LblDiamonds.text);
		foreach (int i in new[] { 1, 2 })
		{
			VehicleProperties p = data.playerVehiclesInMenu[i].vehilceProperties;
			Assert.False(p.Locked || p.vehicleColors[1].Locked);
		}
		// Reopening the shop reads the bought state back and shows the disabled sprite in place of
		// the buy button.
		menus.ShopMenu.SetActive(false);
		menus.ShopMenu.SetActive(true);
		Assert.True(!g.BuyButton.activeSelf && g.disabledSprite.activeSelf);
	}

	/// <summary>Repair: price from damage, timer, finish with gems, done when time passed, short of money.</summary>
	[Fact]
	public void RepairScreen()
	{
		// The bar gets its filling component before activation.
		Repair r = Make<Repair>(menus.gameObject);
		r.repairBar.gameObject.AddComponent<ProgressBarFilling>();
		VehicleRepair vr = data.playerVehiclesInMenu[0].vehilceProperties.repair;
		VehicleRepair pr = data.playerData.playerVehicles[0].vehicleRepair;
		// At repaired level 0.25 the price shown is 750 cash, which the repair takes from the 1000
		// starting cash, leaving 250.
		pr.RepairedLevel = 0.25f;
		r.gameObject.SetActive(true);
		Assert.Equal("750", r.priceLabel.text);
		Assert.True(r.repairButton.activeSelf && r.cashSprite.gameObject.activeSelf);

		r.OnRepairPress();
		Assert.Equal(250, data.playerData.totalCash);
		Assert.True(vr.isRepairing && r.repairFinishButton.activeSelf && !r.repairButton.activeSelf);
		// The finish timer counts down from under 30 minutes.
		Step(0.1f);
		Assert.StartsWith("29:", r.repairFinishTimeLabel.text);

		// Finishing now costs 5 of the 20 gems and fully repairs the car.
		r.FinishRepairNowPress();
		Assert.Equal(15, data.playerData.totalGems);
		Assert.Equal(1f, pr.RepairedLevel);
		Assert.False(vr.isRepairing || r.repairFinishButton.activeSelf);

		// A second repair at 0.25 costs 750 again, more than the 250 left, so nothing changes and
		// the shortage message is shown.
		pr.RepairedLevel = 0.25f;
		r.SetData();
		r.OnRepairPress();
		Assert.Equal(250, data.playerData.totalCash);
		Assert.False(vr.isRepairing);
		Assert.Equal("You don't have enough resources!", Info.messageLabel.text);

		// A repair whose finish time has passed completes on the next update.
		vr.isRepairing = true;
		vr.repairTime = DateTime.Now.AddSeconds(-1);
		Step(0.1f);
		Assert.Equal(1f, pr.RepairedLevel);
		Assert.False(vr.isRepairing);
	}

	/// <summary>Level card: upper-cased name, record by mode, locked state, stars filled.</summary>
	[Theory]
	[InlineData(LevelTypes.ELIMINATION, true, 0, "RECORD \n RANK = 3")]
	[InlineData(LevelTypes.ONEvsONE, false, 2, "RECORD \n Distance = 3 m")]
	[InlineData(LevelTypes.TIMETRIAL, false, 3, "RECORD \n Time = 3 secs")]
	public void LevelCard(LevelTypes type, bool locked, int stars, string record)
	{
		// The level and displayer are set up on an inactive object, so the card is drawn once, on
		// activation, from these values.
		GameObject go = new GameObject();
		go.SetActive(false);
		ModesLevel l = go.AddComponent<ModesLevel>();
		l.Name = "Green hill";
		l.levelType = type;
		l.Rank = 3;
		l.isLocked = locked;
		l.starsCollected = stars;
		LevelDisplayer d = go.AddComponent<LevelDisplayer>();
		Engine.Wire(d);
		// Stars start disabled, so the count afterwards is only what the displayer turned on.
		d.FilledStars = Sprites(go, 3);
		foreach (UISprite s in d.FilledStars)
		{
			s.enabled = false;
		}
		go.SetActive(true);
		Assert.Equal("GREEN HILL", d.Name.text);
		Assert.Equal(record, d.Rank.text);
		Assert.Equal(locked, d.Disable.activeSelf);
		Assert.Equal(!locked, d.Enable.activeSelf);
		Assert.Equal(stars, Array.FindAll(d.FilledStars, s => s.enabled).Length);
	}

	/// <summary>Info message closed by OK and Escape; confirmation: yes calls back, no and Escape only close.</summary>
	[Fact]
	public void Messages()
	{
		Info.ShowMessage("Hi");
		Assert.True(menus.InfoMessageMenu.activeSelf);
		Assert.Equal("Hi", Info.messageLabel.text);
		Info.OnOkPress();
		Assert.False(menus.InfoMessageMenu.activeSelf);
		Info.ShowMessage("Hi");
		Engine.KeyUp(KeyCode.Escape);
		Step(0.1f);
		Assert.False(menus.InfoMessageMenu.activeSelf);

		// The confirmation calls the named method, SetData, on the given object only on yes. Cash
		// is set to 5 first; the label keeps 1000 after no and Escape and shows 5 after yes.
		ConfirmationMessage c = Make<ConfirmationMessage>(menus.gameObject);
		menus.ShopMenu.SetActive(true);
		UILabel cash = menus.ShopMenu.GetComponent<ShopMenuData>().LblCash;
		data.playerData.totalCash = 5;
		c.ShowMessage(menus.ShopMenu, "Sure?", "SetData");
		Assert.True(c.gameObject.activeSelf);
		Assert.Equal("Sure?", c.descriptionLabel.text);
		c.OnNoPress();
		Assert.False(c.gameObject.activeSelf);
		c.ShowMessage(menus.ShopMenu, "Sure?", "SetData");
		Engine.KeyUp(KeyCode.Escape);
		Step(0.1f);
		Assert.False(c.gameObject.activeSelf);
		Assert.Equal("1000", cash.text);
		c.ShowMessage(menus.ShopMenu, "Sure?", "SetData");
		c.OnYesPress();
		Assert.False(c.gameObject.activeSelf);
		Assert.Equal("5", cash.text);
	}

	/// <summary>Showroom: a drag to the left turns the car, a short one does nothing.</summary>
	[Fact]
	public void ShowroomSwipe()
	{
		// The menu scene's showroom car is turned by horizontal drags starting at the screen
		// centre.
		Application.LoadLevel(SingeltonBase<SceneManager>.Instance.MenuScene);
		Transform car = UnityEngine.Object.FindObjectOfType<VehicleSwipeController>().ObjectToMove;
		Step(0.2f);
		float y = car.eulerAngles.y;
		// A 3 px drag is too short to turn the car. A 100 px drag left turns it by 1 to 90
		// degrees; the +360 and modulo keep the difference in 0 to 360 across wrap-around.
		Drag(637);
		Engine.MouseButton(false);
		Engine.Step(0.1f);
		Assert.Equal(y, car.eulerAngles.y);
		Drag(540);
		Assert.InRange((car.eulerAngles.y - y + 360) % 360, 1f, 90f);
	}

	/// <summary>
	/// Presses at (640, 360), moves to toX on the same row and leaves the button down; the caller
	/// releases it when needed.
	/// </summary>
	static void Drag(float toX)
	{
		Input.mousePosition = new Vector3(640, 360, 0);
		Engine.MouseButton(true);
		Engine.Step(0.1f);
		Input.mousePosition = new Vector3(toX, 360, 0);
		Engine.Step(0.1f);
	}

	/// <summary>Singletons: the scene's one, a later duplicate destroyed, a lazy one made when none exists, one read before its Awake kept.</summary>
	[Fact]
	public void Singletons()
	{
		// The scene's MenusManager is the instance. A second one on a new object is destroyed at
		// once, which Unity's == reports as null.
		Assert.Same(GameObject.Find("UI Root").GetComponent<MenusManager>(), SingeltonBase<MenusManager>.Instance);
		GameObject dup = new GameObject();
		dup.AddComponent<MenusManager>();
		Assert.True(dup == null);
		Assert.Same(menus, SingeltonBase<MenusManager>.Instance);
		// No GAManager exists in the scene, so reading Instance creates one, and later reads
		// return the same one.
		Assert.Null(UnityEngine.Object.FindObjectOfType<GAManager>());
		GAManager ga = SingeltonBase<GAManager>.Instance;
		Assert.True(ga != null);
		Assert.Same(ga, SingeltonBase<GAManager>.Instance);
		// After a reset, GameData is added to an inactive object alongside a wired
		// SettingsMenuData; once active it is the instance.
		Engine.Reset();
		GameObject boot = new GameObject("Boot");
		boot.SetActive(false);
		Engine.Wire(boot.AddComponent<SettingsMenuData>());
		GameData g = boot.AddComponent<GameData>();
		boot.SetActive(true);
		Assert.True(g != null);
		Assert.Same(g, SingeltonBase<GameData>.Instance);
	}

	/// <summary>Tapjoy: the handler subscribes on Start and a failed connect reaches it.</summary>
	[Fact]
	public void TapjoyConnect()
	{
		// Standard error is captured to count connect failure messages and is put back in finally
		// whatever the outcome.
		TextWriter old = Console.Error;
		StringWriter w = new StringWriter();
		Console.SetError(w);
		try
		{
			// The first connect happens before Start has run; after one step the handler is
			// subscribed, and a second failed connect is logged through it.
			TapjoyUnity.Tapjoy.Connect();
			int before = Count(w);
			Step(0.1f);
			TapjoyUnity.Tapjoy.Connect();
			Assert.Equal(before + 1, Count(w) - before);
		}
		finally
		{
			Console.SetError(old);
		}
	}

	static int Count(StringWriter w)
	{
		// Splitting on the message gives one more piece than there are occurrences.
		return w.ToString().Split("Tapjoy Connect Failure").Length - 1;
	}

	/// <summary>Cash, settings, an unlocked car, a repair and its finish time, the last daily claim and a record come back after a restart.</summary>
	[Fact]
	public void SaveOutlivesRestart()
	{
		// Each kind of saved state is changed, then the engine is reset and the scenes rebuilt.
		PlayerData p = data.playerData;
		p.totalCash = 4321;
		p.musicVolume = 0.3f;
		p.controlType = CustomTypes.ControlType.SWIPE;
		p.playerVehicles[1].vehicleRepair.RepairedLevel = 0.5f;
		data.playerVehiclesInMenu[1].vehilceProperties.repair.isRepairing = true;
		p.ModesToSave.modes[2].levels[3].Rank = 7;
		DateTime claimed = DateTime.Now;
		p.lastDailyRewardTime = claimed;
		data.playerVehiclesInMenu[1].vehilceProperties.repair.repairTime = claimed.AddMinutes(30);
		menus.VehicleSelectionMenu.GetComponent<VehicleSelectionMenuData>().unlockVehicle(2);
		// The save folder path is kept across Engine.Reset and set again, so the rebuilt GameData
		// loads from the same place.
		string path = Application.persistentDataPath;
		Engine.Reset();
		Application.persistentDataPath = path;
		GameScenes.Build();
		GameData d = SingeltonBase<GameData>.Instance;
		// The reloaded data is a new GameData whose values, including the exact DateTimes, match
		// what was set.
		Assert.NotSame(data, d);
		p = d.playerData;
		Assert.Equal(4321, p.totalCash);
		Assert.Equal(0.3f, p.musicVolume);
		Assert.Equal(CustomTypes.ControlType.SWIPE, p.controlType);
		Assert.Equal(0.5f, p.playerVehicles[1].vehicleRepair.RepairedLevel);
		Assert.True(d.playerVehiclesInMenu[1].vehilceProperties.repair.isRepairing);
		Assert.Equal((claimed, claimed.AddMinutes(30)), (p.lastDailyRewardTime, d.playerVehiclesInMenu[1].vehilceProperties.repair.repairTime));
		Assert.Equal(7, p.ModesToSave.modes[2].levels[3].Rank);
		Assert.False(d.playerVehiclesInMenu[2].vehilceProperties.Locked);
	}

	/// <summary>Add pays amount plus the floored percent in either currency.</summary>
	[Theory]
	[InlineData(Currencies.CASH, 200, 15, 1230f, 20)]
	[InlineData(Currencies.GEMS, 10, 5, 1000f, 30)]
	public void AddWithPercent(Currencies c, int amount, float percent, int cash, int gems)
	{
		// Cash 200 at 15% pays 200 + 30 = 230 (1000 to 1230). Gems 10 at 5% pays 10 + floor(0.5) =
		// 10 (20 to 30). The other currency stays as it was.
		data.playerData.Add(c, amount, percent);
		Assert.Equal(cash, data.playerData.totalCash);
		Assert.Equal(gems, data.playerData.totalGems);
	}

	/// <summary>Deduct takes amount less the floored discount only when the balance covers it.</summary>
	[Theory]
	[InlineData(Currencies.CASH, 540, 600, 10f, true, 0)]
	[InlineData(Currencies.CASH, 539, 600, 10f, false, 539)]
	[InlineData(Currencies.GEMS, 4, 7, 50f, true, 0)]
	[InlineData(Currencies.GEMS, 3, 7, 50f, false, 3)]
	public void DeductWithPercent(Currencies c, int balance, int amount, float percent, bool ok, int left)
	{
		// Both balances are set equal so the untouched currency can be checked. Cash 600 less 10%
		// costs 540, covered by 540 but not 539. Gems 7 less floor(3.5) = 3 costs 4, covered by 4
		// but not 3. A failed deduction returns false and takes nothing.
		PlayerData p = data.playerData;
		p.totalCash = p.totalGems = balance;
		Assert.Equal(ok, p.Deduct(c, amount, percent));
		Assert.Equal(left, c == Currencies.CASH ? p.totalCash : p.totalGems);
		Assert.Equal(balance, c == Currencies.CASH ? p.totalGems : p.totalCash);
	}
}
