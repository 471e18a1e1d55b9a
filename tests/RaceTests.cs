/*
 * Drives whole races through the shared GameTest helpers and checks what the game shows and does
 * in response. Each test starts a level with Race or StartLevel. It then changes racer state
 * directly on Racer_Detail, the engine or the static VehicleHudInput flags, and advances time with
 * Step. Finally it reads the HUD labels, the menus' active flags, the sound manager's clips or the
 * car controller's outputs. Step lengths fall on either side of a threshold, so an assertion
 * before and after a step pins down when something happens.
 */
using CustomTypes;
using ModeSelectionLoadingData;
using RacingGameKit;
using RacingGameKit.RGKCar;
using RacingGameKit.RGKCar.CarControllers;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// Looked up on every read from the HUD menu object, so it follows whatever HudMenuData that
	/// object carries at the time.
	/// </summary>
	HudMenuData Hud
	{
		get { return menus.HudMenu.GetComponent<HudMenuData>(); }
	}

	static RaceSoundsManager Sounds
	{
		get { return SingeltonBase<RaceSoundsManager>.Instance; }
	}

	/// <summary>
	/// Uses activeSelf, the object's own flag, so a label reads as shown even while a parent is
	/// inactive.
	/// </summary>
	static bool On(Component c)
	{
		return c.gameObject.activeSelf;
	}

	/// HUD: Classic layout, position, lap, speed, time, nitro, position pop-up and its sound.
	[Fact]
	public void HudShowsRaceState()
	{
		// In the Classic layout the lap, position and lap-time labels are on, while the gap label
		// and the knock-out countdown stay off.
		Race_Manager r = Race("Classic", LevelTypes.CLASSIC);
		HudMenuData h = Hud;
		Assert.True(On(h.lapLabel) && On(h.positionLabel) && On(h.currentLapTimeLabel));
		Assert.False(On(h.distanceFromNextLabel) || On(h.nextTimeToEliminateLabel));
		Racer_Detail p = Detail(r.Player1);
		RGKCar_Engine e = r.Player1.GetComponent<RGKCar_Engine>();
		// Distance 15 puts the player second of three, shown as "2/3" and announced with the
		// take-over sound. Speed 72.6 is shown truncated as "72", 65.3 s as "1:05", and 25 nitro
		// as a 0.25 bar.
		p.RacerDistance = 15;
		p.RacerLap = 1;
		p.RacerTotalTime = 65.3f;
		e.SpeedAsKM = 72.6f;
		r.Player1.GetComponent<RGKCar_Setup>().Nitro.NitroLeft = 25;
		Step(0.2f);
		Assert.Equal("2/3", h.positionLabel.text);
		Assert.Equal("2nd", h.PositionChangeLabel.text);
		Assert.True(On(h.PositionChangeLabel));
		Assert.Same(Sounds.takeOverSound, Sounds.effectsSource.clip);
		Assert.Equal("1/2", h.lapLabel.text);
		Assert.Equal("72", h.speedLabel.text);
		Assert.Equal("1:05", h.currentTimeLabel.text);
		Assert.Equal(0.25f, h.nosBar.value, 3);
		// Falling back to distance 5 drops the player to third, and the pop-up switches to the
		// opponent's take-over sound.
		p.RacerDistance = 5;
		Step(0.2f);
		Assert.Equal("3rd", h.PositionChangeLabel.text);
		Assert.Same(Sounds.opponentTakeOverSound, Sounds.effectsSource.clip);
	}

	/// Elimination: countdown shown from NextKnockOutTime, kept over a pause, reset by a knock-out, last racer ends it.
	[Fact]
	public void EliminationKnocksOutToTheEnd()
	{
		// The first knock-out waits 3 s and later ones come every 5 s; both are set before the
		// level is built.
		ModesSelectedData m = SingeltonBase<ModesSelectedData>.Instance;
		m.NextKnockOutTime = 5;
		m.InitialWaitForFirstknockout = 3;
		Race_Manager r = Race("Elimination", LevelTypes.ELIMINATION);
		HudMenuData h = Hud;
		UILabel c = h.nextTimeToEliminateLabel;
		// Distance 30 keeps the player ahead, so the knock-outs hit rivals; elimination hides the
		// lap label.
		Detail(r.Player1).RacerDistance = 30;
		Assert.False(On(h.lapLabel));
		// One second in is still inside the 3 s initial wait, so the countdown is hidden.
		Step(1f);
		Assert.False(On(c));
		// Pausing for a second, then restoring the time scale and the HUD by hand, checks that
		// paused time does not count toward the wait.
		menus.HudMenu.GetComponent<HudMenuListener>().OnPausePress();
		Step(1f);
		Time.timeScale = 1;
		menus.ShowMenu(menus.PauseMenu, menus.HudMenu);
		// After 3.5 s of running time the wait is over, and the countdown shows what is left of
		// the 5 s interval, between 3.5 and 5.
		Step(2.5f);
		Assert.True(On(c));
		Assert.InRange(float.Parse(c.text.Replace(" sec", "")), 3.5f, 5f);
		// Five more seconds bring the first knock-out, and the countdown restarts from 5, so it is
		// back in the same range.
		Step(5f);
		Assert.Equal("Rossi Kicked out!", h.MessageLabel.text);
		Assert.InRange(float.Parse(c.text.Replace(" sec", "")), 3.5f, 5f);
		// 4 s later the message is unchanged. One more second brings the second knock-out, leaving
		// only the player, and about 2 s after that the race-over menu replaces the HUD.
		Step(4f);
		Assert.Equal("Rossi Kicked out!", h.MessageLabel.text);
		Step(1f);
		Assert.Equal("Lauda Kicked out!", h.MessageLabel.text);
		Assert.False(menus.RaceOverMenu.activeSelf);
		Step(2.1f);
		Assert.True(menus.RaceOverMenu.activeSelf);
		Assert.False(menus.HudMenu.activeSelf);
	}

	/// 1 vs 1: one rival and no knock-outs left over from an elimination level; gap label and colour; the marker over the racer ahead, hidden when leading.
	[Fact]
	public void OneVsOneShowsGap()
	{
		// Knock-out times are set as for an elimination race. 9 s covers the 3 s wait plus one 5 s
		// interval, yet both racers stay registered, so 1 vs 1 ignores them.
		ModesSelectedData m = SingeltonBase<ModesSelectedData>.Instance;
		m.NextKnockOutTime = 5;
		m.InitialWaitForFirstknockout = 3;
		Race_Manager r = Race("1 vs 1", LevelTypes.ONEvsONE);
		HudMenuData h = Hud;
		Racer_Detail p = Detail(r.Player1);
		Assert.True(On(h.distanceFromNextLabel));
		Assert.Equal(2, r.RegisteredRacers.Count);
		// At distance 5 the player trails by 5 m: a red "-5M" gap, and the marker over the racer
		// ahead shows 5. At 17 the player leads by 7, so the gap turns white and the marker hides;
		// both values put the rival at 10.
		p.RacerDistance = 5;
		Step(9f);
		Assert.Equal(2, r.RegisteredRacers.Count);
		Assert.Equal("-5M", h.distanceFromNextLabel.text);
		Assert.Equal(Color.red, h.distanceFromNextLabel.color);
		Assert.True(h.NextRacerParent.activeSelf);
		Assert.Equal("5", h.NextRacerDistance.text);
		p.RacerDistance = 17;
		Step(0.2f);
		Assert.Equal("7M", h.distanceFromNextLabel.text);
		Assert.Equal(Color.white, h.distanceFromNextLabel.color);
		Assert.False(h.NextRacerParent.activeSelf);
	}

	/// Wrong way: the car is put back upright and stopped two seconds later.
	[Fact]
	public void WrongWayPutsCarBack()
	{
		Race_Manager r = Race("Classic", LevelTypes.CLASSIC);
		Transform t = r.Player1.transform;
		RGKCar_Engine e = r.Player1.GetComponent<RGKCar_Engine>();
		// Yaw 90 with a 150 degree roll. After the wrong-way flag is set, the speed is kept at 1.9
		// s and zeroed by 2.2 s, with the roll cleared and the yaw kept.
		t.rotation = Quaternion.Euler(0, 90, 150);
		e.SpeedAsKM = 40;
		Detail(r.Player1).RacerWrongWay = true;
		Step(1.9f);
		Assert.Equal(40, e.SpeedAsKM);
		Step(0.3f);
		Assert.Equal(0, e.SpeedAsKM);
		Assert.Equal(0, t.eulerAngles.z, 2);
		Assert.Equal(90, t.eulerAngles.y, 2);
	}

	/// Control layouts: picked from the settings, cycled by the HUD button; the controller follows.
	[Fact]
	public void ControlLayoutsFollowSettingsAndButton()
	{
		// Swipe with auto acceleration selects the third of the four layouts and turns on auto
		// throttle with touch steering.
		data.playerData.isAutoAcceleration = true;
		data.playerData.controlType = CustomTypes.ControlType.SWIPE;
		Race_Manager r = Race("Classic", LevelTypes.CLASSIC);
		GameObject[] l = Hud.controlTypes;
		RGKCar_C2_MobileRaceNGUI c = r.Player1.GetComponent<RGKCar_C2_MobileRaceNGUI>();
		Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(l, g => g.activeSelf));
		Assert.True(c.AutoThrottle && c.UseTouchSteer && !c.UseButtonSteer && !c.UseAccSteer);
		HudMenuListener b = menus.HudMenu.GetComponent<HudMenuListener>();
		// Each press moves to the next layout. From the third it goes to the fourth: button
		// steering without auto throttle, which is also written back to the player's settings. The
		// next press wraps to the first, with auto throttle and button steering.
		b.OnControlChangePress();
		Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(l, g => g.activeSelf));
		Assert.True(!c.AutoThrottle && c.UseButtonSteer && !c.UseTouchSteer);
		Assert.False(data.playerData.isAutoAcceleration);
		b.OnControlChangePress();
		Assert.True(l[0].activeSelf && !l[3].activeSelf);
		Assert.True(c.AutoThrottle && c.UseButtonSteer);
	}

	/// HUD buttons: reset puts the car back, camera moves on, Escape pauses.
	[Fact]
	public void HudButtonsResetCameraPause()
	{
		Race_Manager r = Race("Classic", LevelTypes.CLASSIC);
		HudMenuListener b = menus.HudMenu.GetComponent<HudMenuListener>();
		RGKCar_Engine e = r.Player1.GetComponent<RGKCar_Engine>();
		// Pitch 40 and 50 km/h; reset zeroes both, and the camera press moves the race camera to
		// view 1.
		r.Player1.transform.rotation = Quaternion.Euler(40, 0, 0);
		e.SpeedAsKM = 50;
		b.OnResetPress();
		b.OnCameraPress();
		Step(0.1f);
		Assert.Equal(0, e.SpeedAsKM);
		Assert.Equal(0, r.Player1.transform.eulerAngles.x, 2);
		Assert.Equal(1, r.oCamera1.GetComponent<Race_Camera>().CurrentView);
		// Escape is read on key up; pausing sets the time scale to 0 and swaps the HUD for the
		// pause menu.
		Engine.KeyUp(KeyCode.Escape);
		Step(0.1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(menus.PauseMenu.activeSelf);
		Assert.False(menus.HudMenu.activeSelf);
	}

	/// Race end: race over, then rating prompt or results, each mode's star value passed on.
	[Theory]
	[InlineData("Classic", LevelTypes.CLASSIC, false, 2)]
	[InlineData("1 vs 1", LevelTypes.ONEvsONE, true, 5)]
	[InlineData("Time Trial", LevelTypes.TIMETRIAL, true, 83)]
	public void RaceEndShowsNextScreen(string name, LevelTypes type, bool rated, int value)
	{
		// Rated players go straight to the rank menu, the others get the rate-us prompt.
		data.playerData.isRateUsDone = rated;
		Race_Manager r = Race(name, type);
		Racer_Detail p = Detail(r.Player1);
		// Lap 2 does not end the race; lap 3 does within 0.7 s, and 1.5 s later the next screen is
		// up. The expected value lines up with second place in Classic, a 5 m lead over the rival
		// at 10 in 1 vs 1, and the 83.2 s time in whole seconds in Time Trial.
		p.RacerDistance = 15;
		p.RacerLap = 2;
		Step(0.3f);
		Assert.False(menus.RaceOverMenu.activeSelf);
		p.RacerTotalTime = 83.2f;
		p.RacerLap = 3;
		Step(0.7f);
		Assert.True(menus.RaceOverMenu.activeSelf);
		Assert.False(menus.HudMenu.activeSelf);
		Step(1.5f);
		Assert.Equal(rated, menus.RankMenu.activeSelf);
		Assert.Equal(!rated, menus.RateUsMenu.activeSelf);
		Assert.Equal(value, menus.RankMenu.GetComponent<RankMenuData>().playerValueToCalculateStars);
	}

	/// Race intro: four shots in turn; a tap skips to the countdown at 1 with the race music.
	[Fact]
	public void IntroShowsFourShotsThenTapSkips()
	{
		Race_Manager r = StartLevel("Classic", LevelTypes.CLASSIC);
		CamAnimation a = Object.FindObjectOfType<CamAnimation>();
		for (int i = 0; i < 4; i++)
		{
			// The first check comes 0.1 s in and the rest every 2 s; each time exactly one camera
			// point, the i-th, is active.
			Step(i == 0 ? 0.1f : 2f);
			Assert.Equal(i, System.Array.FindIndex(a.points, g => g.activeSelf));
			Assert.Single(System.Array.FindAll(a.points, g => g.activeSelf));
		}
		// By the fourth shot the effects source holds the go sound, the count is still above 2 and
		// the race music is not on yet. A tap then hides the intro camera, jumps the count to 1
		// and starts the race music.
		Assert.Same(Sounds.goSound, Sounds.effectsSource.clip);
		Assert.NotSame(Sounds.gameplayMusic, Sounds.musicSource.clip);
		Assert.True(r.CurrentCount > 2);
		Engine.MouseButton(true);
		Engine.Step(0.1f);
		Assert.False(a.gameObject.activeSelf);
		Assert.Equal(1, r.CurrentCount);
		Assert.Same(Sounds.gameplayMusic, Sounds.musicSource.clip);
		Assert.True(Sounds.musicSource.isPlaying);
	}

	/// Car controller: held before the start, inputs in the race, reverse, tilt, braking after the finish.
	[Fact]
	public void CarControllerFollowsInput()
	{
		Race_Manager r = StartLevel("Classic", LevelTypes.CLASSIC);
		// The first layout is switched to tilt so a tilt layout exists for the later
		// control-change press.
		Hud.controlTypes[0].GetComponent<global::ControlType>().controlType = CustomTypes.ControlType.TILT;
		RGKCar_Engine e = r.Player1.GetComponent<RGKCar_Engine>();
		// Before the start the car is held: handbrake on, first gear, and no nitro even with the
		// nitro flag set.
		VehicleHudInput.isNosPress = true;
		Step(0.2f);
		Assert.Equal(1f, e.handbrake);
		Assert.Equal(1, e.CurrentGear);
		Assert.False(e.UseNitro);
		// The tap skips the intro; 1.3 s later the race has started and the held nitro flag takes
		// effect.
		Engine.MouseButton(true);
		Step(1.2f);
		VehicleHudInput.isAccelPress = true;
		VehicleHudInput.isLeftSteer = true;
		Step(0.1f);
		Assert.True(r.IsRaceStarted);
		Assert.True(e.UseNitro);
		Assert.Equal(0f, e.handbrake);
		// Accelerate with left steer gives full throttle and steer -1.
		Assert.Equal((1f, 0f, -1f), (e.Throttle, e.Brake, e.Steer));
		VehicleHudInput.isBrakePress = true;
		VehicleHudInput.isLeftSteer = false;
		VehicleHudInput.isRightSteer = true;
		VehicleHudInput.isHandbrakePress = true;
		Step(0.1f);
		// Brake, right steer and handbrake map one to one.
		Assert.Equal((0f, 1f, 1f, 1f), (e.Throttle, e.Brake, e.Steer, e.handbrake));
		// In gear 0 with only brake held, the controller gives throttle instead of brake.
		e.CurrentGear = 0;
		VehicleHudInput.isAccelPress = false;
		Step(0.1f);
		Assert.Equal((1f, 0f), (e.Throttle, e.Brake));
		menus.HudMenu.GetComponent<HudMenuListener>().OnControlChangePress();
		// Tilt of 0.6 on the y axis becomes a steer of 0.15.
		Input.acceleration = new Vector3(0, 0.6f, 0);
		Step(0.1f);
		Assert.Equal(0.15f, e.Steer, 3);
		VehicleHudInput.isNosPress = true;
		// Reaching lap 3 finishes the race: handbrake on, throttle and nitro off despite the nitro
		// flag.
		Detail(r.Player1).RacerLap = 3;
		Step(0.2f);
		Assert.Equal((1f, false, 0f), (e.handbrake, e.UseNitro, e.Throttle));
	}

	/// Air time: counted from leaving the ground (after the 0.2 s check) to touching it; boost cut after 1.75 s.
	[Fact]
	public void AirTimeCountedAndBoostCut()
	{
		Race_Manager r = Race("Classic", LevelTypes.CLASSIC);
		// Trigger messages are sent by hand to the air collider to simulate leaving and touching
		// the ground.
		GameObject a = GameObject.Find("AirCollider");
		Collider g = Object.FindObjectOfType<Collider>();
		RGKCar_Engine e = r.Player1.GetComponent<RGKCar_Engine>();
		VehicleHudInput.isNosPress = true;
		a.SendMessage("OnTriggerExit", g);
		// Nitro survives 1.8 s in the air and is cut by 2.1 s, which also clears the nitro button
		// flag; touching down after about 3.1 s records an air time of 2.
		Step(1.8f);
		Assert.True(e.UseNitro);
		Step(0.3f);
		Assert.False(e.UseNitro);
		Assert.False(VehicleHudInput.isNosPress);
		Step(1f);
		a.SendMessage("OnTriggerStay", g);
		Assert.Equal(2, r.Player1.GetComponent<VehicleDataGameplay>().airTime);
	}
}
