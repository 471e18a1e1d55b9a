/*
 * Drives the in-race HUD. On enable it picks the control scheme, finds the race manager and race
 * camera by name, subscribes to the finish and knock-out events, and shows or hides labels by the
 * level name. Each physics step it refreshes position, laps, times, speed, nitro and gaps from the
 * player's Racer_Detail and car components. In elimination it counts a local knock-out timer down
 * and finishes the race when one racer is left. OnDisable removes the handlers that reset added,
 * so each enable must be paired with one disable.
 */
using UnityEngine;
using System.Collections;
using RacingGameKit;
using RacingGameKit.RGKCar;
using RacingGameKit.UI;
using System.Collections.Generic;
using ModeSelectionLoadingData;

public class HudMenuData : MonoBehaviour
{
	//main
	public UILabel positionLabel;
	public UILabel lapLabel;
	public UILabel speedLabel;
	public UILabel currentTimeLabel;
	public UILabel distanceLabel;
	public UILabel currentLapTimeLabel;
	public UILabel bestLapTimeLabel;
	public UILabel remainingTimeLabel;
	public UILabel nextTimeToEliminateLabel;
	public UILabel distanceFromNextLabel;
	public UIProgressBar nosBar;

	//1 vs 1
	public UILabel MessageLabel;
	public UILabel PositionChangeLabel;

	/// <summary>
	/// Passed as the second FormatTime argument for the total and current lap times; the best lap
	/// time passes true instead.
	/// </summary>
	public bool m_EnableTimerFriction = false;
	/// <summary>
	/// Indexed by currentControl; SetControl maps the player settings to indices 0 to 3, so the
	/// array needs at least four entries.
	/// </summary>
	public GameObject[] controlTypes;
	int currentControl=0;
	/// <summary>
	/// Set by reset and read by SetMotionBlur, which is why OnEnable calls reset before
	/// SetMotionBlur.
	/// </summary>
	GameObject raceCamera;
	private Race_Manager m_RaceManager;
	private Racer_Detail m_PlayerDetail;
	[HideInInspector]
	public RGKCar_Setup m_RGKCarSetup;
	[HideInInspector]
	public RGKCar_Engine m_RGKCarEngine;
	bool isResetOnWrongWay;
	/// <summary>
	/// Seconds left until the next knock-out. It starts at NextKnockOutTime +
	/// InitialWaitForFirstknockout, e.g. 30 + 10 = 40, so the countdown label stays hidden for the
	/// first 10 seconds.
	/// </summary>
	float tempTime ;
	/// <summary>
	/// Set only when reset starts the race and lowered by one per kick; it is the denominator of
	/// the position label.
	/// </summary>
	int totalRacers;
	float lastRacerStanding =0;
	/// <summary>
	/// While true, the next stats update only records the player's standing as a baseline, so the
	/// overtake sound and label do not fire on the first frame.
	/// </summary>
	public bool FirstTime=false;

	public GameObject NextRacerParent;
	public UILabel NextRacerDistance;
	public Camera cam;
	Vector3 position,position2;
	float TempDistance =0;
	/// <summary>
	/// Player distance minus opponent distance in 1 vs 1; FinishRace floors the last value as the
	/// star score.
	/// </summary>
	float distance;


	/// <summary>
	///startting the info
	/// </summary>
	void Start ()
	{
	}
	
	void OnEnable()
	{
		FirstTime = true;
		SetControl ();
		reset ();
		// Runs after reset because it needs raceCamera, which reset has just looked up.
		SetMotionBlur ();
	}

	/// <summary>
	/// Unsubscribes the handlers added in reset(), when it found a race manager.
	/// </summary>
	void OnDisable()
	{
		if (m_RaceManager == null)
		{
			return;
		}
		m_RaceManager.OnPlayerRaceFinished -= RaceManager_OnPlayerRaceFinished;
		m_RaceManager.OnRacerKicked -= RaceManager_OnRacerKicked;
	}
	
	/// <summary>
	/// Get Components in scene and defined the realted labels
	/// </summary>
	void reset(){
		// Clearing the cached references means that, if no race manager is found, ShowVehilceStats
		// stops at its null check instead of using stale objects.
		distanceFromNextLabel.text="0M";
		TempDistance = 0;
		isResetOnWrongWay = false;
		FirstTime = true;
		m_RaceManager = null;
		m_PlayerDetail = null;
		m_RGKCarSetup = null;
		m_RGKCarEngine = null;
		GameObject t_RaceManager = GameObject.Find("_RaceManager");
		raceCamera = GameObject.Find ("_RaceCamera");
		
		if (t_RaceManager != null)
		{
			//knckoout delay for player
			tempTime = SingeltonBase<ModesSelectedData>.Instance.NextKnockOutTime + SingeltonBase<ModesSelectedData>.Instance.InitialWaitForFirstknockout;

			//getting components;
			m_RaceManager = t_RaceManager.GetComponent<Race_Manager>();		
			// Player1 must carry VehicleDataGameplay; its engine feeds the speed label and its
			// setup feeds the nitro bar.
			m_RGKCarEngine = m_RaceManager.Player1.GetComponent<VehicleDataGameplay>().m_RGKCarEngine ;
			m_RGKCarSetup = m_RaceManager.Player1.GetComponent<VehicleDataGameplay>().m_RGKCarSetup;
			
			//If race is started then take up its countdown else start the race
			if( ! m_RaceManager.IsRaceStarted )
			{
				// totalRacers is counted only here, so a mid-race re-enable keeps the earlier
				// count, including kicks already made.
				m_RaceManager.StartRace();
				totalRacers =  m_RaceManager.RegisteredRacers.Count;
			}
			else
			{
				// Shown again mid-race (e.g. after a pause): the countdown goes on from the manager's.
				tempTime = m_RaceManager.knockOutTime;
			}
			
			//knock out controler
			m_RaceManager.OnPlayerRaceFinished += new EventHandlers.RacePlayerFinishedEventHandler(RaceManager_OnPlayerRaceFinished);
			// Added on every reset with a manager; OnDisable removes one of each.
			m_RaceManager.OnRacerKicked += RaceManager_OnRacerKicked;
		}
		
		//activate the elemnts of HUD on the basis of level tyoe
		switch (SingeltonBase<ModesSelectedData>.Instance.levelName)
		{
			//classic
			case "Classic":
				// A levelName that matches none of these cases leaves every label's active state
				// as it was, and speedLabel and nosBar are never toggled here.
				positionLabel.gameObject.SetActive(true);
				lapLabel.gameObject.SetActive(true);
				currentTimeLabel.gameObject.SetActive(true);
				distanceLabel.gameObject.SetActive(false);
				currentLapTimeLabel.gameObject.SetActive(true);
				bestLapTimeLabel.gameObject.SetActive(true);
				remainingTimeLabel.gameObject.SetActive(false);
				nextTimeToEliminateLabel.gameObject.SetActive(false);
				distanceFromNextLabel.gameObject.SetActive(false);
				break;
			
			//1v1
			case "1 vs 1":
				positionLabel.gameObject.SetActive(true);
				lapLabel.gameObject.SetActive(true);
				currentTimeLabel.gameObject.SetActive(true);
				distanceLabel.gameObject.SetActive(false);
				currentLapTimeLabel.gameObject.SetActive(true);
				bestLapTimeLabel.gameObject.SetActive(true);
				remainingTimeLabel.gameObject.SetActive(false);
				nextTimeToEliminateLabel.gameObject.SetActive(false);
				distanceFromNextLabel.gameObject.SetActive(true);
				break;
			
			
			//elemination
			case "Elimination":
				positionLabel.gameObject.SetActive(true);
				lapLabel.gameObject.SetActive(false);
				currentTimeLabel.gameObject.SetActive(true);
				distanceLabel.gameObject.SetActive(false);
				currentLapTimeLabel.gameObject.SetActive(false);
				bestLapTimeLabel.gameObject.SetActive(false);
				remainingTimeLabel.gameObject.SetActive(false);
				nextTimeToEliminateLabel.gameObject.SetActive(false);
				// From here on, CalculateDistanceFromNext toggles this label again on its own
				// test.
				distanceFromNextLabel.gameObject.SetActive(true);
				break;
			
			//time trial
			case "Time Trial":
				positionLabel.gameObject.SetActive(false);
				lapLabel.gameObject.SetActive(true);
				currentTimeLabel.gameObject.SetActive(true);
				distanceLabel.gameObject.SetActive(false);
				currentLapTimeLabel.gameObject.SetActive(true);
				bestLapTimeLabel.gameObject.SetActive(true);
				remainingTimeLabel.gameObject.SetActive(false);
				nextTimeToEliminateLabel.gameObject.SetActive(false);
				distanceFromNextLabel.gameObject.SetActive(false);
				break;
			
			//free drive
			case "Free Drive":
				positionLabel.gameObject.SetActive(true);
				lapLabel.gameObject.SetActive(true);
				currentTimeLabel.gameObject.SetActive(true);
				distanceLabel.gameObject.SetActive(false);
				currentLapTimeLabel.gameObject.SetActive(true);
				bestLapTimeLabel.gameObject.SetActive(true);
				remainingTimeLabel.gameObject.SetActive(false);
				nextTimeToEliminateLabel.gameObject.SetActive(false);
				distanceFromNextLabel.gameObject.SetActive(true);
				break;
		}
		
		distanceLabel.text = "0M";
		remainingTimeLabel.text = "";
		
		// This first text uses default float formatting; the countdown later switches to one
		// decimal.
		nextTimeToEliminateLabel.text = tempTime.ToString() + " sec";
	}

	
	void Update ()
	{

	}
	
	/// <summary>
	/// The HUD refreshes at physics rate; inside FixedUpdate Unity's Time.deltaTime returns the
	/// fixed timestep, so the knock-out countdown falls by that step per call.
	/// </summary>
	void FixedUpdate()
	{
		ShowVehilceStats();
	}
	
	
	void SetData(){
	}

	/// <summary>
	/// The marker is hidden when the player leads, in time trial or free drive, or before the
	/// start. Otherwise it follows the AI whose standing plus one equals the player's, i.e. the
	/// racer directly ahead (player 3rd, AI 2nd).
	/// </summary>
	public void updateNextRacerDistance(){
	
		if(SingeltonBase<GameData>.Instance.playerVehicle.GetComponent<Racer_Register>().RacerDetail.RacerStanding==1||
		   SingeltonBase<ModesSelectedData>.Instance.levelType ==CustomTypes.LevelTypes.TIMETRIAL||
		   SingeltonBase<ModesSelectedData>.Instance.levelType ==CustomTypes.LevelTypes.FREEDRIVE||
		   m_RaceManager.IsRaceStarted==false){
			NextRacerParent.SetActive(false);
		}else{
			NextRacerParent.SetActive(true);
			for(int i=0;i<m_RaceManager.aiRacers.Length;i++){
				if(m_RaceManager.aiRacers[i].GetComponent<Racer_Register>().RacerDetail.RacerStanding+1==SingeltonBase<GameData>.Instance.playerVehicle.GetComponent<Racer_Register>().RacerDetail.RacerStanding){
					position = m_RaceManager.oCamera1.GetComponent<Camera>().WorldToScreenPoint(m_RaceManager.aiRacers[i].transform.position);

					// Raises the marker 35 pixels above the car's screen point.
					position.y += 35;
					float screenAspect = (float)Screen.width / Screen.height;

						// Scales the screen point by width / height, e.g. 1920 / 1080 ≈ 1.78.
						NextRacerParent.transform.localPosition = position *screenAspect;
						// The ahead racer's distance minus the player's, floored for the label,
						// e.g. 512.7 − 200.2 = 312.5 shows "312".
						TempDistance = m_RaceManager.aiRacers[i].GetComponent<Racer_Register>().RacerDetail.RacerDistance - SingeltonBase<GameData>.Instance.playerVehicle.GetComponent<Racer_Register>().RacerDetail.RacerDistance;
						NextRacerDistance.text = Mathf.FloorToInt(TempDistance).ToString();
					// The gap is how far the racer ahead leads the player; red only when it
					// exceeds 300.
					if(TempDistance>300){
						NextRacerDistance.color = Color.red;
					}else{
						NextRacerDistance.color = Color.white;
					}
				}
			}
		}
	}

	/// <summary>
	/// Functin to show internal components on teh Hud screen
	/// </summary>
	void ShowVehilceStats()
	{

		if(m_RaceManager == null) { 
			return; 
		}
		// The marker is updated before the player detail check, so it runs even before Player1's
		// detail is cached.
		updateNextRacerDistance();
		
		// The player detail is cached lazily, on the first step in which Player1 exists.
		if(m_PlayerDetail == null && m_RaceManager.Player1 != null)
		{
			m_PlayerDetail = m_RaceManager.Player1.GetComponent<Racer_Register>().RacerDetail;
		}
		
		if(m_PlayerDetail != null)
		{	
			//chneging of the position
			if(FirstTime)
			{
				lastRacerStanding = m_PlayerDetail.RacerStanding;
				FirstTime=false;
				if (SingeltonBase<ModesSelectedData>.Instance.levelType == CustomTypes.LevelTypes.ELIMINATION)
				{
					CalculateDistanceFromNext();
				}
			}
			
			//display the hud data
		 	nosBar.value = m_RGKCarSetup.Nitro.NitroLeft / m_RGKCarSetup.Nitro.InitialAmount;
			// Shows e.g. "2/6"; the denominator drops as racers are kicked.
			positionLabel.text = m_PlayerDetail.RacerStanding + "/" + totalRacers.ToString();
			
			//when ranks change
			if(lastRacerStanding != m_PlayerDetail.RacerStanding)
			{
				
				// A lower standing number is better, so a decrease means the player overtook
				// someone.
				if(lastRacerStanding > m_PlayerDetail.RacerStanding)
				{
					SingeltonBase<RaceSoundsManager>.Instance.PlayTakeOverSound();
				}
				else
				{
					//bad to me
					SingeltonBase<RaceSoundsManager>.Instance.OpponentTakeOverSound();
				}
				PositionChangeLabel.enabled = true;
				PositionChangeLabel.gameObject.SetActive(true);
				
				if(m_PlayerDetail.RacerStanding == 1)
				{
					PositionChangeLabel.text = "1st";
				}
				else if(m_PlayerDetail.RacerStanding == 2)
				{
					PositionChangeLabel.text = "2nd";
				}
				else if(m_PlayerDetail.RacerStanding == 3)
				{
					PositionChangeLabel.text = "3rd";
				}
				else
				{
					// Standings of 4 and above get "th", e.g. "5th".
					PositionChangeLabel.text = m_PlayerDetail.RacerStanding +"th";
				}
				PositionChangeLabel.enabled = true;
				lastRacerStanding = m_PlayerDetail.RacerStanding;
			}
			
			lapLabel.text = m_PlayerDetail.RacerLap + "/" + m_RaceManager.RaceLaps.ToString();
			speedLabel.text = Mathf.FloorToInt(m_RGKCarEngine.SpeedAsKM).ToString();
			currentTimeLabel.text=  RGKUI_Utils.FormatTime( m_PlayerDetail.RacerTotalTime, m_EnableTimerFriction, 2);
			currentLapTimeLabel.text = RGKUI_Utils.FormatTime( m_PlayerDetail.RacerCurrentLapTime, m_EnableTimerFriction, 2);
			bestLapTimeLabel.text = RGKUI_Utils.FormatTime(m_PlayerDetail.RacerBestTime, true, 2);
			distanceLabel.text = Mathf.FloorToInt(m_PlayerDetail.RacerDistance).ToString() + "M";
			remainingTimeLabel.text = "RemaingTime";
			
			// The gap stops updating once the race finishes, so distance keeps its final value for
			// FinishRace.
			if (SingeltonBase<ModesSelectedData>.Instance.levelType == CustomTypes.LevelTypes.ONEvsONE && !m_RaceManager.IsRaceFinished)
			{
				CalculateDistance1vs1();
			}
			else if (SingeltonBase<ModesSelectedData>.Instance.levelType == CustomTypes.LevelTypes.ELIMINATION && m_RaceManager.IsRaceStarted && totalRacers > 1)
			{
				// Counts down only in elimination, after the start, while more than one racer
				// remains.
				tempTime -= Time.deltaTime;
				// The label appears only once the time left is within one knock-out interval,
				// which hides it during the initial wait.
				if (tempTime <= SingeltonBase<ModesSelectedData>.Instance.NextKnockOutTime)
				{
					nextTimeToEliminateLabel.gameObject.SetActive(true);
				}
				else
				{
					nextTimeToEliminateLabel.gameObject.SetActive(false);
				}
				// One decimal place, e.g. 12.34 shows "12.3 sec".
				nextTimeToEliminateLabel.text = tempTime.ToString("f1") + " sec";
				CalculateDistanceFromNext();
			}
			
			//if wrong way
			if(m_PlayerDetail.RacerWrongWay && !isResetOnWrongWay)
			{
				// Setting the flag first means only one reset is pending per wrong-way spell; the
				// coroutine clears it 3 seconds later.
				isResetOnWrongWay = true;
				StartCoroutine("ResetVehicleOnTrack");
			}
		}
		
		// play countdown sounds
		if(m_RaceManager.IsRaceStarted == false)
		{
			switch( m_RaceManager.CurrentCount )
			{
				case 2:
				break;
				case 1:
				break;
				case 0:
				break;
			}
		}

		switch( m_RaceManager.RaceType)
		{
			case RaceTypeEnum.Cups:
			{
			}
			break;
			
			case RaceTypeEnum.TimeAttack:
			{
			}
			break;
			
		}
	}

	 
	//wrong way reset
	IEnumerator ResetVehicleOnTrack()
	{
		// WaitForSeconds uses scaled time, so a pause with timeScale 0 holds the reset. The static
		// isReset flag is consumed by VehicleHudInput.
		yield return new WaitForSeconds(2.0f); 
		VehicleHudInput.isReset = true;
		yield return new WaitForSeconds(1.0f); 
		isResetOnWrongWay = false;
	}
	
	//calculation
	void CalculateDistanceFromNext()
	{
		// Runs only when the first registered racer is not the player. It subtracts the distance
		// of the racer at index standing − 2, e.g. standing 3 uses index 1; 400 − 450 shows
		// "-50M".
		if (!m_RaceManager.RegisteredRacers[0].IsPlayer)
		{
			distanceFromNextLabel.gameObject.SetActive(true);
			float dif = m_PlayerDetail.RacerDistance - m_RaceManager.RegisteredRacers[Mathf.CeilToInt(m_PlayerDetail.RacerStanding - 2)].RacerDistance;
			distanceFromNextLabel.text = Mathf.FloorToInt(dif).ToString() + "M";
		}
		else
		{
			distanceFromNextLabel.gameObject.SetActive(false);
		}
	}
	
	//1v1
	void CalculateDistance1vs1()
	{
		
		// Assumes exactly two registered racers at indices 0 and 1, and takes the player's
		// distance minus the opponent's.
		if (m_RaceManager.RegisteredRacers[0].IsPlayer)
		{
			distance = (m_RaceManager.RegisteredRacers[0].RacerDistance - m_RaceManager.RegisteredRacers[1].RacerDistance);
		}
		else
		{
			distance = (m_RaceManager.RegisteredRacers[1].RacerDistance - m_RaceManager.RegisteredRacers[0].RacerDistance);
		}
		
		distanceFromNextLabel.text = Mathf.FloorToInt(distance).ToString() + "M";
		
		// Red when the player is behind, e.g. −12.4 floors to "-13M" in red.
		if(distance<0)
		{
			distanceFromNextLabel.color = Color.red;
		}
		else
		{
			distanceFromNextLabel.color = Color.white;
		}
	}
	
	//motion blur feture
	void SetMotionBlur()
	{
		
		// Turns the race camera's MotionBlur component on or off from the saved player setting.
		if (SingeltonBase<GameData>.Instance.playerData.isMotionBlur)
		{
			raceCamera.GetComponent<MotionBlur>().enabled = true;
		}
		else 
		{
			raceCamera.GetComponent<MotionBlur>().enabled = false;
		}
	}
	
	//___________________CONTROLS______________
	//setting the control at the start
	public void SetControl()
	{
		
		for(int i = 0;i<controlTypes.Length ; i++){
			controlTypes[currentControl].SetActive(false);
		}
		// Each of the four auto-acceleration and control-type pairs maps to one index. Any other
		// controlType keeps the previous index.
		if (SingeltonBase<GameData>.Instance.playerData.isAutoAcceleration && SingeltonBase<GameData>.Instance.playerData.controlType == CustomTypes.ControlType.TOUCH)
		{
			currentControl = 0;
		}
		else if (SingeltonBase<GameData>.Instance.playerData.isAutoAcceleration == false && SingeltonBase<GameData>.Instance.playerData.controlType == CustomTypes.ControlType.SWIPE)
		{
			currentControl = 1;
		}
		else if (SingeltonBase<GameData>.Instance.playerData.isAutoAcceleration == true && SingeltonBase<GameData>.Instance.playerData.controlType == CustomTypes.ControlType.SWIPE)
		{
			currentControl = 2;
		}
		else if (SingeltonBase<GameData>.Instance.playerData.isAutoAcceleration == false && SingeltonBase<GameData>.Instance.playerData.controlType == CustomTypes.ControlType.TOUCH)
		{
			currentControl = 3;
		}
		controlTypes[currentControl].SetActive(true);
		// SetContoles is called after activation, so the scheme configures itself while active.
		controlTypes[currentControl].GetComponent<ControlType>().SetContoles();
	}
	
	//change control manually as
	public void ChangeControleType()
	{		
		controlTypes[currentControl].SetActive(false);
		// Cycles through the schemes, wrapping to 0 at the end, e.g. 3 with Length 4 gives 0.
		currentControl++;
		if (currentControl == controlTypes.Length)
		{
			currentControl = 0;
		}
		controlTypes[currentControl].SetActive(true);
		controlTypes[currentControl].GetComponent<ControlType>().SetContoles();
	}
	
	//_____________DEFAULT BUTTONPRESSES__________________
	//switch Menus
	public void PauseRace()
	{
		// Freezing scaled time also stops Invoke delays and WaitForSeconds until timeScale is
		// restored.
		Time.timeScale=0.0f;
		SingeltonBase<MenusManager>.Instance.ShowMenu(gameObject,SingeltonBase<MenusManager>.Instance.PauseMenu);
	}

	//_______RACE FINISH_________
	// what happen on finsing any race
	public void RaceManager_OnPlayerRaceFinished(RaceTypeEnum RaceType)
	{
		GameObject t_RaceCamera = GameObject.Find("_RaceCamera");
		t_RaceCamera.GetComponent<Race_Camera>().FadeSettings.EnableFadeOnStart = true;
		// The 0.5 s delay runs in scaled time, giving the camera fade a head start before the menu
		// opens.
		Invoke ("FinishRace", 0.5f);
	}
	
	//Finish the Race
	void FinishRace()
	{
		// The rank menu gets a mode-specific score: standing for classic and elimination, the
		// floored gap for 1 vs 1, and floored total seconds for time trial. Free drive sets none.
		SingeltonBase<MenusManager>.Instance.ShowMenu(gameObject,SingeltonBase<MenusManager>.Instance.RaceOverMenu);
		SingeltonBase<RaceSoundsManager>.Instance.PlayRaceOverSound();
		
		if (SingeltonBase<ModesSelectedData>.Instance.levelType == CustomTypes.LevelTypes.CLASSIC)
		{
			SingeltonBase<MenusManager>.Instance.RankMenu.GetComponent<RankMenuData>().playerValueToCalculateStars = Mathf.FloorToInt(m_PlayerDetail.RacerStanding);
		}
		else if (SingeltonBase<ModesSelectedData>.Instance.levelType == CustomTypes.LevelTypes.ELIMINATION)
		{
			SingeltonBase<MenusManager>.Instance.RankMenu.GetComponent<RankMenuData>().playerValueToCalculateStars = Mathf.FloorToInt(m_PlayerDetail.RacerStanding);
		}
		else if (SingeltonBase<ModesSelectedData>.Instance.levelType == CustomTypes.LevelTypes.ONEvsONE)
		{
			// Uses the last 1 vs 1 gap, e.g. 37.9 gives 37.
			SingeltonBase<MenusManager>.Instance.RankMenu.GetComponent<RankMenuData>().playerValueToCalculateStars = Mathf.FloorToInt(distance);
		}
		else if (SingeltonBase<ModesSelectedData>.Instance.levelType == CustomTypes.LevelTypes.TIMETRIAL)
		{
			SingeltonBase<MenusManager>.Instance.RankMenu.GetComponent<RankMenuData>().playerValueToCalculateStars = Mathf.FloorToInt(m_PlayerDetail.RacerTotalTime);
		}
		
	}
	
	//knock out details
	void RaceManager_OnRacerKicked(Racer_Detail racer)
	{
		Debug.Log("Kicked out: " + racer.RacerName);
		totalRacers--;
		// Both the manager's knockOutTime and the local countdown restart at the full interval
		// without the initial wait. reset resumes from the manager's value if the HUD is
		// re-enabled mid-race.
		m_RaceManager.knockOutTime = SingeltonBase<ModesSelectedData>.Instance.NextKnockOutTime;
		tempTime = SingeltonBase<ModesSelectedData>.Instance.NextKnockOutTime;
		MessageLabel.text = racer.RacerName + " Kicked out!";
		MessageLabel.gameObject.SetActive(true);
		
		// With one racer left, the race is marked finished and FinishRace is invoked directly
		// after 2 s, not through the finish event.
		if (totalRacers == 1)
		{
			m_RaceManager.IsRaceFinished = true;
			m_RaceManager.Player1.GetComponent<Racer_Register>().RacerDetail.RacerFinished = true;
			Invoke ("FinishRace",2f);
		}
	}
	
}
