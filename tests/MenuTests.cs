using System;
using System.IO;
using System.Linq;
using CustomTypes;
using ModeSelectionLoadingData;
using RacingGameKit;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Selection state that the loading screen and results read, so tests set it before calling
	/// Race, StartLevel or loading the track.
	/// </summary>
	static ModesSelectedData Sel
	{
		get { return SingeltonBase<ModesSelectedData>.Instance; }
	}

	/// <summary>
	/// Parses the file on disk rather than the in-memory data, so an assertion on it proves that a
	/// save actually happened.
	/// </summary>
	static GameData.SavedGame Saved()
	{
		return JsonUtility.FromJson<GameData.SavedGame>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "GameData.json")));
	}

	/// <summary>
	/// Redirects Console.Error to a StringWriter for the length of the action and returns all that
	/// was written. The finally block restores the old writer even when the action throws, so later
	/// logging is not lost.
	/// </summary>
	static string Log(Action a)
	{
		StringWriter w = new StringWriter();
		TextWriter e = Console.Error;
		Console.SetError(w);
		try
		{
			a();
		}
		finally
		{
			Console.SetError(e);
		}
		return w.ToString();
	}

	/// <summary>
	/// Putting the player one lap past the race's lap count counts as crossing the finish; 2.5 s of
	/// frames lets the race end and the results screen come up.
	/// </summary>
	static void Finish(Race_Manager r)
	{
		Detail(r.Player1).RacerLap = r.RaceLaps + 1;
		Step(2.5f);
	}

	/// Results: scores, stars, the record kept, the cash bonus with the VIP share, saved; the leaderboard post only when signed in.
	[Fact]
	public void ResultsPayRecordAndPost()
	{
		// Level index 2 starts with a saved record of 2 stars. With targets 3, 2 and 1 for one,
		// two and three stars, a classic finish in first place is worth 3 stars.
		PlayerData p = data.playerData;
		p.isRateUsDone = true;
		p.VIPLevel = 1;
		p.ModesToSave.modes[0].levels[2].starsCollected = 2;
		Sel.LevelNumber = 2;
		Sel.TargetForOneStars = 3;
		Sel.TargetForTwoStars = 2;
		Sel.TargetForThreeStars = 1;
		Race_Manager r = Race("Classic", LevelTypes.CLASSIC);
		Detail(r.Player1).RacerDistance = 100;
		// The leaderboard post is expected only while signed in. The reported score is the
		// player's total time in milliseconds, cast to long.
		Social.localUser.authenticated = true;
		string log = Log(() => Finish(r));
		RankMenuData m = menus.RankMenu.GetComponent<RankMenuData>();
		Assert.True(menus.RankMenu.activeSelf);
		// The cash trace: the 1000 the game starts with, plus 150 from the scores (50 + 0 + 0 +
		// 100), plus the 15 VIP share shown in the bonus label, gives 1165.
		Assert.Equal(new[] { "1", "+50", "+0", "+0", "+100", "+150+15", "1165" }, new[] { m.rankLabel, m.safeDriveScoreLabel, m.airTimeScoreLabel, m.flyingScoreLabel, m.participationScoreLabel, m.bonusLabel, m.LblCash }.Select(l => l.text));
		Assert.All(m.starSprites, s => Assert.True(s.gameObject.activeSelf));
		Assert.Contains("ReportScore " + (long)(Detail(r.Player1).RacerTotalTime * 1000) + " to LEADERBOARD_ID_GREENHILLMOUNTAIN", log);
		SavedLevel rec = Saved().playerData.ModesToSave.modes[0].levels[2];
		Assert.Equal(1165, Saved().playerData.totalCash);
		Assert.Equal((3, 1), (rec.starsCollected, rec.Rank));
		// The same results are shown again signed out and with a value of 3, which earns one star.
		// There must be no post, and the saved record must keep the better earlier result of 3
		// stars and rank 1.
		Social.localUser.authenticated = false;
		m.playerValueToCalculateStars = 3;
		menus.RankMenu.SetActive(false);
		Assert.DoesNotContain("ReportScore", Log(() => menus.RankMenu.SetActive(true)));
		Assert.False(m.starSprites[1].gameObject.activeSelf);
		Assert.Equal("3", m.LblStars.text);
		rec = Saved().playerData.ModesToSave.modes[0].levels[2];
		Assert.Equal((3, 1), (rec.starsCollected, rec.Rank));
	}

	/// Results buttons: sharing on each network, Restart races the level again, Continue shows an ad and opens the vehicle selection in the menu scene.
	[Fact]
	public void ResultsButtons()
	{
		data.playerData.isRateUsDone = true;
		Sel.modeName = "Career";
		Sel.TargetForOneStars = 3;
		// Career mode with a one-star target of 3 makes the tweet text read "Stars : 1" after a
		// first-place finish.
		Race_Manager r = Race("Classic", LevelTypes.CLASSIC);
		Finish(r);
		RankMenuListener l = menus.RankMenu.GetComponent<RankMenuListener>();
		l.OnClickTweet();
		Assert.True(menus.TweetMenu.activeSelf);
		Assert.Equal("Mode Name : Career, Level Name : Classic, Stars : 1", menus.TweetMessageLabel.text);
		// Back from the tweet screen to the results before the next button, and likewise after
		// Facebook and after the restart.
		menus.ShowMenu(menus.TweetMenu, menus.RankMenu);
		l.OnClickFBShare();
		Assert.True(menus.FacebookMenu.activeSelf);
		Assert.False(menus.RankMenu.activeSelf);
		menus.ShowMenu(menus.FacebookMenu, menus.RankMenu);
		l.OnRestartPress();
		Assert.True(menus.ModeSelecionLoadingMenu.activeSelf);
		Step(0.3f);
		Race_Manager r2 = UnityEngine.Object.FindObjectOfType<Race_Manager>();
		// A destroyed object compares equal to null, so this holds whether the reload destroyed
		// the old manager or a different live one took its place; the r2 != null part rules out
		// there being no manager at all.
		Assert.True(r2 != null && r2 != r);
		Assert.True(menus.HudMenu.activeSelf);
		Assert.False(menus.RankMenu.activeSelf);
		menus.ShowMenu(menus.HudMenu, menus.RankMenu);
		// One frame is stepped inside the capture so that the ad log and the switch to the menu
		// scene both happen before the checks.
		Assert.Contains("Ad shown", Log(() =>
		{
			l.OnContinuePress();
			Step(0.1f);
		}));
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<MainMenuData>());
		Assert.Null(UnityEngine.Object.FindObjectOfType<Race_Manager>());
		Assert.True(menus.VehicleSelectionMenu.activeSelf);
		Assert.True(menus.VehicleSelectionMenu.GetComponent<VehicleSelectionMenuData>().comeFromGame);
	}

	/// Rating prompt: Never, No and Review mark it done and save, Skip doesn't; each shows the results; Yes shows the stars; a star fills them and rates 0.5 s later.
	[Fact]
	public void RatingPromptButtons()
	{
		StartLevel("Classic", LevelTypes.CLASSIC);
		GameObject u = menus.RateUsMenu;
		RateUsMenuListner l = u.GetComponent<RateUsMenuListner>();
		RateUsMenuData d = u.GetComponent<RateUsMenuData>();
		// The null entry stands for the Yes path, which is run by hand when i is 4. Index 3 is
		// Skip, the only button expected to leave isRateUsDone false, hence the i != 3 check
		// below.
		Action[] buttons = { l.NeverClicked, l.NoClicked, l.ReviewClicked, l.SkipClicked, null };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Each round first saves the flag as false, so the check of the saved file shows what
			// that round's button wrote.
			data.playerData.isRateUsDone = false;
			data.Save();
			menus.ShowMenu(menus.RankMenu, u);
			if (i == 4)
			{
				l.YesClicked();
				Assert.True(d.step2.activeSelf && !d.step1.activeSelf);
				l.onClickStar3();
				Assert.Equal("star,star,star,empty-star,empty-star", string.Join(",", d.stars.Select(s => s.spriteName)));
				// After 0.4 s the rating is not done yet: the prompt is still up and nothing has
				// been saved. The further 0.2 s carries it past 0.5 s, when the prompt closes and
				// the save lands.
				Step(0.4f);
				Assert.True(u.activeSelf);
				Assert.False(Saved().playerData.isRateUsDone);
				Step(0.2f);
			}
			else
			{
				buttons[i]();
			}
			Assert.True(menus.RankMenu.activeSelf && !u.activeSelf);
			Assert.Equal(i != 3, Saved().playerData.isRateUsDone);
		}
	}

	/// Settings: shown from the saved game, volume applied as the sliders move, saved on closing.
	[Fact]
	public void SettingsShownAppliedSaved()
	{
		PlayerData p = data.playerData;
		p.isVibrator = false;
		p.isAutoAcceleration = true;
		p.controlType = CustomTypes.ControlType.TILT;
		p.sensitivity = 0.3f;
		p.graphicsQuality = GraphicsQuality.LOW;
		p.isMotionBlur = false;
		p.soundVolume = 0.2f;
		p.musicVolume = 0.4f;
		// The menu object is made inactive before the component is added, so that AddComponent
		// does not wake it. Engine.Wire then fills its null public fields with new children, and
		// only after that does SetActive(true) let its enable-time code read the saved settings
		// into them.
		GameObject go = new GameObject("SettingsMenu");
		go.transform.parent = menus.transform;
		go.SetActive(false);
		SettingsMenuData s = go.AddComponent<SettingsMenuData>();
		Engine.Wire(s);
		go.SetActive(true);
		Assert.Equal("1000", s.LblCash.text);
		// Each setting maps onto a pair of toggles: vibrator off is (false, true), auto
		// acceleration (true, false), TILT is tilt on and touch off, LOW is high off and low on,
		// and blur off is (false, true).
		Assert.Equal(new[] { false, true, true, false, true, false, false, true, false, true }, new[] { s.VibratorOnToggle, s.VibratorOffToggle, s.AccelerationAutoToggle, s.AcceletationManualToggle, s.TiltToggle, s.TouchToggle, s.HighQualityToggle, s.LowQualityToggle, s.MotionBlurOnToggle, s.MotionBlurOffToggle }.Select(t => t.value));
		Assert.Equal(new[] { 0.3f, 0.2f, 0.4f }, new[] { s.SensitivitySlider, s.SoundSlider, s.MusicSlider }.Select(t => t.value));
		RaceSoundsManager snd = SingeltonBase<RaceSoundsManager>.Instance;
		s.SoundSlider.value = 0.7f;
		s.SetSoundSettings();
		s.MusicSlider.value = 0.6f;
		s.SetMusicSettings();
		Assert.Equal((0.7f, 0.6f), (snd.effectsSource.volume, snd.musicSource.volume));
		// These changes go through no handler; they are only expected to reach the file once the
		// menu is disabled on the next line.
		s.TouchToggle.Set(true);
		s.TiltToggle.Set(false);
		s.HighQualityToggle.Set(true);
		s.LowQualityToggle.Set(false);
		s.MotionBlurOnToggle.Set(true);
		s.SensitivitySlider.value = 0.9f;
		go.SetActive(false);
		PlayerData q = Saved().playerData;
		Assert.Equal((CustomTypes.ControlType.TOUCH, GraphicsQuality.HIGH, true, 0.9f, 0.7f, 0.6f), (q.controlType, q.graphicsQuality, q.isMotionBlur, q.sensitivity, q.soundVolume, q.musicVolume));
	}

	/// Main menu: balances, menu music, the daily gift shown 2 s later only when one is due.
	[Fact]
	public void MainMenuBalancesMusicGift()
	{
		PlayerData p = data.playerData;
		p.totalCash = 1234;
		p.totalGems = 56;
		// A reward claimed just now means no gift is due, so neither the gift menu nor its button
		// sprite may show.
		p.lastDailyRewardTime = DateTime.Now;
		string scene = SingeltonBase<SceneManager>.Instance.MenuScene;
		Application.LoadLevel(scene);
		Step(2.5f);
		MainMenuData m = UnityEngine.Object.FindObjectOfType<MainMenuData>();
		Assert.Equal(("1234", "56"), (m.LblCash.text, m.LblDiamonds.text));
		RaceSoundsManager snd = SingeltonBase<RaceSoundsManager>.Instance;
		Assert.True(snd.musicSource.isPlaying && snd.musicSource.clip == snd.menuMusic);
		Assert.False(menus.DailyGift.activeSelf || m.DailyGiftButtonSprite.activeSelf);
		p.lastDailyRewardTime = DateTime.MinValue;
		Application.LoadLevel(scene);
		// With the reward due, the gift must still be hidden at 1.9 s after the load and shown by
		// 2.1 s, which brackets a 2-second delay.
		Step(1.9f);
		Assert.False(menus.DailyGift.activeSelf);
		Step(0.2f);
		Assert.True(menus.DailyGift.activeSelf);
		Assert.True(UnityEngine.Object.FindObjectOfType<MainMenuData>().DailyGiftButtonSprite.activeSelf);
	}

	/// Daily reward: cash, gems and a car claimed on their days, nothing more the same day, claimed days marked.
	[Fact]
	public void DailyRewardClaims()
	{
		PlayerData p = data.playerData;
		GameObject g = menus.DailyGift;
		DailyRewardMenuData d = g.GetComponent<DailyRewardMenuData>();
		menus.ShowMenu(g);
		// The first claim closes the menu. Cash goes from 1000 to 1100, and the second press on
		// the same day changes nothing, so the totals stay at (1100, 20).
		d.OnClaimPress();
		Assert.False(g.activeSelf);
		menus.ShowMenu(g);
		Assert.True(d.DailyRewardItems[0].tickSprite.gameObject.activeSelf);
		Assert.False(d.DailyRewardItems[1].tickSprite.gameObject.activeSelf || d.DailyRewardItems[1].RewardActiveSprite.gameObject.activeSelf);
		d.OnClaimPress();
		Assert.Equal((1100, 20), (p.totalCash, p.totalGems));
		// Two days later the next claim adds 2 gems, taking them from 20 to 22, with cash
		// unchanged.
		p.lastDailyRewardTime = DateTime.Now.AddDays(-2);
		d.OnClaimPress();
		Assert.Equal((1100, 22), (p.totalCash, p.totalGems));
		// The claim on day index 6 unlocks the vehicle at index 2 and sets the day back to 0, with
		// gems left at 22.
		p.dailyRewardDay = 6;
		p.lastDailyRewardTime = DateTime.Now.AddDays(-2);
		menus.ShowMenu(g);
		d.OnClaimPress();
		GameData.SavedGame s = Saved();
		Assert.False(s.vehiclesProperties[2].Locked);
		Assert.Equal((0, 22), (s.playerData.dailyRewardDay, s.playerData.totalGems));
	}

	/// Cash for gems: gems turned into cash, the shop's labels updated; the message and no change when gems fall short.
	[Fact]
	public void CashForGems()
	{
		GameObject b = new GameObject("BuyCash");
		b.transform.parent = menus.ShopMenu.transform;
		BuyCash c = b.AddComponent<BuyCash>();
		// The first purchase turns 20 gems into 5 and 1000 cash into 1500. The second needs 15
		// gems with only 5 left, so it must show the message and change nothing.
		c.CashValue = 500;
		c.GemValue = 15;
		menus.ShowMenu(menus.ShopMenu);
		c.BuyCashPress();
		ShopMenuData s = menus.ShopMenu.GetComponent<ShopMenuData>();
		Assert.Equal(("1500", "5"), (s.LblCash.text, s.LblDiamonds.text));
		Assert.Equal(1500, Saved().playerData.totalCash);
		c.BuyCashPress();
		Assert.True(menus.InfoMessageMenu.activeSelf);
		Assert.Equal("You don't have enough resources!", menus.InfoMessageMenu.GetComponent<InfoMessage>().messageLabel.text);
		Assert.Equal((1500, 5), (data.playerData.totalCash, data.playerData.totalGems));
		Assert.Equal(("1500", "5"), (s.LblCash.text, s.LblDiamonds.text));
	}

	/// Star tiers at their edges: classic and elimination exact standings, 1 vs 1 at or above, time trial at or below, else 0 (and no participation).
	[Theory]
	[InlineData(LevelTypes.CLASSIC, 5, 3, 1, 1, 3)]
	[InlineData(LevelTypes.CLASSIC, 5, 3, 1, 3, 2)]
	[InlineData(LevelTypes.CLASSIC, 5, 3, 1, 5, 1)]
	[InlineData(LevelTypes.CLASSIC, 5, 3, 1, 2, 0)]
	[InlineData(LevelTypes.ELIMINATION, 5, 3, 1, 3, 2)]
	[InlineData(LevelTypes.ELIMINATION, 5, 3, 1, 4, 0)]
	[InlineData(LevelTypes.ONEvsONE, 10, 20, 30, 30, 3)]
	[InlineData(LevelTypes.ONEvsONE, 10, 20, 30, 20, 2)]
	[InlineData(LevelTypes.ONEvsONE, 10, 20, 30, 10, 1)]
	[InlineData(LevelTypes.ONEvsONE, 10, 20, 30, 9, 0)]
	[InlineData(LevelTypes.TIMETRIAL, 90, 80, 70, 70, 3)]
	[InlineData(LevelTypes.TIMETRIAL, 90, 80, 70, 80, 2)]
	[InlineData(LevelTypes.TIMETRIAL, 90, 80, 70, 90, 1)]
	[InlineData(LevelTypes.TIMETRIAL, 90, 80, 70, 91, 0)]
	public void StarTiers(LevelTypes type, int one, int two, int three, int value, int stars)
	{
		// The track is loaded without racing, and playerValueToCalculateStars stands in for the
		// result. For example, classic with value 2 falls between the exact standings 3 and 1 and
		// earns 0 stars, while a time trial at 91 is above the one-star limit of 90 and also earns
		// 0.
		Sel.levelType = type;
		Sel.TargetForOneStars = one;
		Sel.TargetForTwoStars = two;
		Sel.TargetForThreeStars = three;
		Application.LoadLevel(GameScenes.Track);
		RankMenuData m = menus.RankMenu.GetComponent<RankMenuData>();
		m.playerValueToCalculateStars = value;
		menus.ShowMenu(menus.RankMenu);
		Assert.Equal(stars, m.starSprites.Count(s => s.gameObject.activeSelf));
		Assert.Equal(stars, data.playerData.ModesToSave.modes[0].levels[0].starsCollected);
		Assert.Equal(stars > 0 ? "+100" : "+0", m.participationScoreLabel.text);
	}

	/// Daily reward timing: due one day after the last claim, not a second before.
	[Fact]
	public void DailyRewardDueAfterOneDay()
	{
		DailyRewardMenuData d = menus.DailyGift.GetComponent<DailyRewardMenuData>();
		menus.ShowMenu(menus.DailyGift);
		// One second short of a full day leaves cash at 1000; exactly one day later the claim adds
		// 100.
		data.playerData.lastDailyRewardTime = DateTime.Now.AddDays(-1).AddSeconds(1);
		d.OnClaimPress();
		Assert.Equal(1000, data.playerData.totalCash);
		data.playerData.lastDailyRewardTime = DateTime.Now.AddDays(-1);
		d.OnClaimPress();
		Assert.Equal(1100, data.playerData.totalCash);
	}
}
