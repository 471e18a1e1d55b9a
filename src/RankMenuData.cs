/*
 * Builds the end-of-race result screen when the object is enabled. It shows the player's currency
 * totals, reads the race stats from the player vehicle, awards zero to three stars against the
 * selected level's targets, pays a cash reward, saves, and then reports the race time to a
 * leaderboard. SetData fills the star targets and then calls SetScores, which calls CalcuteStars.
 * CalcuteStars calls SetStars, which sets starsGained and records the best stars for the level,
 * and SetScores reads starsGained right after. The share methods log the user in first when needed
 * and call themselves again from the login callback.
 */
using UnityEngine;
using CustomTypes;
using GameAnalyticsSDK;

public class RankMenuData : MonoBehaviour {

	public UILabel LblCash;
	public UILabel LblDiamonds;
	public UILabel LblStars;

	public UILabel rankLabel;
	public UILabel safeDriveScoreLabel;
	public UILabel airTimeScoreLabel;
	public UILabel flyingScoreLabel;
	public UILabel participationScoreLabel;
	public UILabel pointLabel;
	public UILabel bonusLabel;

	public UISprite[] starSprites;
	
	/// <summary>
	/// Star targets copied from the selected mode in SetData: index 0 is for one star, 1 for two
	/// and 2 for three. CalcuteStars reads them, so SetData must fill them first.
	/// </summary>
	private int[] valuesForStars = new int[3];
	
	int safeDrive;
	int airTime;
	int flying;
	int participation;
	int points;
	int bonus;
	/// <summary>
	/// Written only by SetStars. If the level type matches none of the four branches in
	/// CalcuteStars, it keeps the value from the previous enable.
	/// </summary>
	int starsGained;

	/// <summary>
	/// Set before this menu is enabled; for classic and elimination it is compared for exact
	/// equality with a threshold, for one-vs-one as a minimum, for time trial as a maximum.
	/// </summary>
	public int playerValueToCalculateStars;

	//GOOGLE PLAY LEADERBOARD

	void OnEnable()
	{
		// Each enable runs the full reward path, so the cash in SetScores is added and saved once
		// per enable, and one score is posted per enable.
		SetData ();
		PostScore ();
	}	

	public void SetData()
	{
		LblCash.text = SingeltonBase<GameData>.Instance.playerData.totalCash.ToString ();
		LblDiamonds.text = SingeltonBase<GameData>.Instance.playerData.totalGems.ToString ();
		LblStars.text = SingeltonBase<GameData>.Instance.playerData.totalStars.ToString ();

		// These targets must be in place before SetScores runs, because its star calculation
		// compares against them.
		valuesForStars[0] = SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.TargetForOneStars;
		valuesForStars[1] = SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.TargetForTwoStars;
		valuesForStars[2] = SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.TargetForThreeStars;
		SetScores ();


	}

	public void SetScores()
	{
		// Raw stats from the player vehicle's VehicleDataGameplay. Further down, airTime and
		// flying are scaled by 10, while safeDrive is shown as read.
		safeDrive = SingeltonBase<GameData>.Instance.playerVehicle.GetComponent<VehicleDataGameplay>().safeDrive;
		airTime = SingeltonBase<GameData>.Instance.playerVehicle.GetComponent<VehicleDataGameplay>().airTime;
		flying = SingeltonBase<GameData>.Instance.playerVehicle.GetComponent<VehicleDataGameplay>().flying;
		participation = SingeltonBase<GameData>.Instance.playerVehicle.GetComponent<VehicleDataGameplay>().participation;
		
		// Shows the player's race standing as a number.
		rankLabel.text = SingeltonBase<GameData>.Instance.playerVehicle.GetComponent<RacingGameKit.Racer_Register>().RacerDetail.RacerStanding.ToString () ;
		
		// Must run before the participation check, because starsGained is set inside SetStars,
		// which this call reaches.
		CalcuteStars();
		// Participation counts toward the reward only when at least one star was earned. With zero
		// stars it is shown and paid as 0.
		if(starsGained > 0)
		{
			participation = SingeltonBase<GameData>.Instance.playerVehicle.GetComponent<VehicleDataGameplay>().participation;
		}
		else
		{
			participation = 0;
		}
		airTime *= 10;
		flying *= 10;
		
		safeDriveScoreLabel.text = "+"+safeDrive.ToString ();
		airTimeScoreLabel.text = "+"+airTime.ToString ();
		flyingScoreLabel.text = "+"+flying.ToString ();
		participationScoreLabel.text = "+"+participation.ToString ();

		// Example: safeDrive 50, airTime 3 scaled to 30, flying 2 scaled to 20 and participation
		// 40 give a bonus of 140.
		bonus = safeDrive+airTime+flying+participation;
		// Logs a completed progression event to GameAnalytics, with the mode name and level number
		// in the event text and the bonus as its value.
		SingeltonBase<GAManager>.Instance.LogProgressionEvent(GAProgressionStatus.Complete,"indoor","LevelEnd","ModeName-" + SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.modeName+"_LevelNumber-" + SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.LevelNumber, bonus);
		// Extra reward from the player's VIP level, taken as a percentage of the bonus: a
		// LevelReward of 10 on a bonus of 140 gives 14.0. VIPLevel must be a valid index into the
		// shop menu's VIPLevels array.
		float addBonus = SingeltonBase<MenusManager>.Instance.ShopMenu.GetComponent<ShopMenuData>().VIPLevels[SingeltonBase<GameData>.Instance.playerData.VIPLevel].LevelReward/100f*bonus;
		pointLabel.text = "+"+points.ToString();
		// Shows the base bonus and the VIP extra rounded up, e.g. "+140+14". The extra is rounded
		// up here and again when paid, so the label matches the payment.
		bonusLabel.text = "+"+bonus.ToString()+"+"+Mathf.CeilToInt(addBonus).ToString ();
		
		// Pays base plus rounded-up extra, 154 in the example, and then saves. This Save also
		// persists the star record that SetStars wrote during CalcuteStars.
		SingeltonBase<GameData>.Instance.playerData.Add(Currencies.CASH, bonus+Mathf.CeilToInt(addBonus), 0);
		SingeltonBase<GameData>.Instance.Save();

		// The totals are redrawn after the payment so the header shows the new cash.
		LblCash.text = SingeltonBase<GameData>.Instance.playerData.totalCash.ToString ();
		LblDiamonds.text = SingeltonBase<GameData>.Instance.playerData.totalGems.ToString ();
	}

	/// <summary>
	/// Shows the first stars sprites and keeps the best result for the current mode and level.
	/// stars ranges from 0 to 3 and must not exceed starSprites.Length. Rank receives what
	/// CalcuteStars passes, which is playerValueToCalculateStars.
	/// </summary>
	void SetStars(int stars, int Rank)
	{
		Debug.Log("Stars "+stars);
		starsGained = stars;
		
		// All three are hidden first, so a lower result after a higher one leaves no extra stars
		// showing.
		starSprites[0].gameObject.SetActive(false);
		starSprites[1].gameObject.SetActive(false);
		starSprites[2].gameObject.SetActive(false);
		
		for(int i = 0; i < stars; i++) 
		{
			starSprites[i].gameObject.SetActive(true);
		}
		// The record is overwritten only when the new count is at least the stored one, and an
		// equal count still replaces the stored Rank with the latest value. Nothing is saved here;
		// SetScores saves afterwards.
		if(SingeltonBase<GameData>.Instance.playerData.ModesToSave.modes[SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.ModeNumber].levels [SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.LevelNumber].starsCollected <= stars) 
		{
			SingeltonBase<GameData>.Instance.playerData.ModesToSave.modes[SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.ModeNumber].levels [SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.LevelNumber].starsCollected = stars;
			SingeltonBase<GameData>.Instance.playerData.ModesToSave.modes[SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.ModeNumber].levels [SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.LevelNumber].Rank = Rank;
		}
		
	}
	
	/// <summary>
	/// Picks the star count from playerValueToCalculateStars and the three targets, testing the
	/// three-star target first so the highest match wins. Classic and elimination need an exact
	/// match with a target. One-vs-one counts values at or above a target, and time trial counts
	/// values at or below it.
	/// </summary>
	void CalcuteStars()
	{
		if(SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.levelType == LevelTypes.CLASSIC)
		{
			if(playerValueToCalculateStars == valuesForStars[2])
			{
				SetStars(3 , playerValueToCalculateStars);
			}
			else if(playerValueToCalculateStars == valuesForStars[1])
			{
				SetStars(2 , playerValueToCalculateStars);
			}
			else if(playerValueToCalculateStars == valuesForStars[0])
			{
				SetStars(1 , playerValueToCalculateStars);
			}
			else
			{
				SetStars(0 , playerValueToCalculateStars);
			}
		}
		else if(SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.levelType == LevelTypes.ELIMINATION)
		{
			if(playerValueToCalculateStars == valuesForStars[2])
			{
				SetStars(3 , playerValueToCalculateStars);
			}
			else if(playerValueToCalculateStars == valuesForStars[1])
			{
				SetStars(2 , playerValueToCalculateStars);
			}
			else if(playerValueToCalculateStars == valuesForStars[0])
			{
				SetStars(1 , playerValueToCalculateStars);
			}
			else
			{
				SetStars(0 , playerValueToCalculateStars);
			}
		}
		else if(SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.levelType == LevelTypes.ONEvsONE)
		{
			// Example with targets 1, 2, 3 in indexes 0 to 2: a value of 2 fails the three-star
			// test, passes the two-star one and gets two stars.
			if(playerValueToCalculateStars >= valuesForStars[2])
			{
				SetStars(3 , playerValueToCalculateStars);
			}
			else if(playerValueToCalculateStars >= valuesForStars[1])
			{
				SetStars(2 , playerValueToCalculateStars);
			}
			else if(playerValueToCalculateStars >= valuesForStars[0])
			{
				SetStars(1 , playerValueToCalculateStars);
			}
			else
			{
				SetStars(0 , playerValueToCalculateStars);
			}
		}
		else if(SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.levelType == LevelTypes.TIMETRIAL)
		{
			// Here a lower value is better, so the three-star target is the smallest. With targets
			// 120, 90, 60 in indexes 0 to 2, a value of 80 fails 80 <= 60, passes 80 <= 90 and
			// gets two stars.
			if(playerValueToCalculateStars <= valuesForStars[2])
			{
				SetStars(3 , playerValueToCalculateStars);
			}
			else if(playerValueToCalculateStars <= valuesForStars[1])
			{
				SetStars(2 , playerValueToCalculateStars);
			}
			else if(playerValueToCalculateStars <= valuesForStars[0])
			{
				SetStars(1 , playerValueToCalculateStars);
			}
			else
			{
				SetStars(0 , playerValueToCalculateStars);
			}
		}
	}	

	/// <summary>
	/// Reports the player's total race time to the leaderboard picked from the track name. Nothing
	/// is sent when the user is not authenticated, no track name matches, or no registered racer is
	/// the player.
	/// </summary>
	public void PostScore()
	{
		
		string levelID = null;
		if(SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.TrackName.Contains("Oval"))
		{		
			levelID = "LEADERBOARD_ID_OVAL";			
		}
		else if(SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.TrackName.Contains("Beach"))
		{		
			levelID = "LEADERBOARD_ID_BEACH";			
		}
		else if(SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.TrackName.Contains("FactoryArea"))
		{		
			levelID = "LEADERBOARD_ID_FACTORYAREA";			
		}
		else if(SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.TrackName.Contains("GreenHillMountain"))
		{		
			levelID = "LEADERBOARD_ID_GREENHILLMOUNTAIN";			
		}
		else if(SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.TrackName.Contains("HillMountain"))
		{		
			levelID = "LEADERBOARD_ID_HILLMOUNTAIN";			
		}
		
		// -1 marks that no player racer was found. The loop takes the first racer flagged as the
		// player.
		float raceTime = -1;
		var racers = SingeltonBase<GameData>.Instance.raceManager.RegisteredRacers;
		for (int i=0; i<racers.Count; i++)
		{
			if(racers[i].IsPlayer)
			{
				raceTime = racers[i].RacerTotalTime;
				break;
			}
			
		}
		
		if(Social.localUser.authenticated && levelID!=null && raceTime > -1)
		{
			// Scaled by 1000 and then cast to long, which drops the fraction: 83.4567 becomes
			// 83456.
			raceTime *= 1000;
			// The callback only logs the outcome; the score is not sent again.
			Social.ReportScore((long)raceTime, levelID, (bool success) => 
			                   {					      
				if(success)
				{					
					Debug.Log("GoogleLeaderboard Score Post Success");
				}
				else
				{
					Debug.Log("GoogleLeaderboard Unable to post score");
				}
			});
		}
	}

	//Post On Media

	public void PostOnFacebook()
	{
		// When already logged in, the Facebook menu is opened. Otherwise login starts, and
		// FacebookAfterLoginHandler calls this method again on success, which then takes the
		// logged-in branch.
		string message = "Mode Name : "+SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.modeName+
			", Level Name : "+SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.levelName+
				", Stars : "+SingeltonBase<GameData>.Instance.playerData.ModesToSave.modes[SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.ModeNumber].levels [SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.LevelNumber].starsCollected;
		
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound();

		if(SingeltonBase<Prime31.SocialManager>.Instance.isFacebookLogedIn())
		{
			
			SingeltonBase<MenusManager>.Instance.ShowMenu(gameObject,SingeltonBase<MenusManager>.Instance.FacebookMenu);
		}
		else
		{

			SingeltonBase<Prime31.SocialManager>.Instance.FacebookLogin(FacebookAfterLoginHandler);
		}
		
	}
	
	/// <summary>
	/// Same login-then-retry path as PostOnFacebook, but here the text with mode, level and stored
	/// stars is handed to MenusManager before the tweet menu is shown.
	/// </summary>
	public void PostOnTwitter()
	{
		string message = "Mode Name : "+SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.modeName+
			", Level Name : "+SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.levelName+
				", Stars : "+SingeltonBase<GameData>.Instance.playerData.ModesToSave.modes[SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.ModeNumber].levels [SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.LevelNumber].starsCollected;

		if(SingeltonBase<Prime31.SocialManager>.Instance.isTwitterLogedIn())
		{
			SingeltonBase<MenusManager>.Instance.SetSocialMessage(message);
			SingeltonBase<MenusManager>.Instance.ShowMenu(gameObject,SingeltonBase<MenusManager>.Instance.TweetMenu);
		}
		else
		{
			SingeltonBase<Prime31.SocialManager>.Instance.TwitterLogin(TwitterAfterLoginHandler);
		}
	}
	
	/// <summary>
	/// Login callback: on failure nothing happens and the player stays on this screen.
	/// </summary>
	public void FacebookAfterLoginHandler(bool status)
	{
		if(status)
		{
			PostOnFacebook();
		}
	}
	
	public void TwitterAfterLoginHandler(bool status)
	{
		if(status)
		{
			PostOnTwitter();
		}
	}



}
