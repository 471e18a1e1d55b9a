// Stand-in for Racing Game Kit's Race_Manager: registers the racers, runs the countdown, orders
// the racers by distance, times them, knocks out the last and tells when the player finishes.
// The kit's physics is not rebuilt: the host sets each racer's distance and lap.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RacingGameKit
{
	public class Race_Manager : MonoBehaviour
	{
		public GameObject Player1;
		public GameObject[] aiRacers;
		public GameObject oCamera1;
		public List<Racer_Detail> RegisteredRacers = new List<Racer_Detail>();
		public int RaceLaps = 3;
		public RaceTypeEnum RaceType;
		public int CurrentCount = 10;
		public float knockOutTime;
		public bool IsRaceStarted;
		public bool IsRaceFinished;

		public event EventHandlers.CountDownStartedEventHandler OnCountDownStarted;
		public event EventHandlers.RacePlayerFinishedEventHandler OnPlayerRaceFinished;
		public event EventHandlers.RacerKickedEventHandler OnRacerKicked;

		bool isCounting;
		float countTimer;
		bool isPlayerFinishRaised;

		/// <summary>
		/// Enters the player and the AI racers, unless the racers were already given.
		/// </summary>
		void Awake()
		{
			if (RegisteredRacers.Count > 0)
			{
				return;
			}
			Register(Player1, true);
			if (aiRacers != null)
			{
				for (int i = 0; i < aiRacers.Length; i++)
				{
					Register(aiRacers[i], false);
				}
			}
		}

		void Register(GameObject racer, bool isPlayer)
		{
			if (racer == null || racer.GetComponent<Racer_Register>() == null)
			{
				return;
			}
			Racer_Detail detail = racer.GetComponent<Racer_Register>().RacerDetail;
			detail.IsPlayer = isPlayer;
			RegisteredRacers.Add(detail);
		}

		/// <summary>
		/// Starts the countdown: CurrentCount drops by one each second and the race starts at 0.
		/// </summary>
		public void StartRace()
		{
			if (isCounting || IsRaceStarted)
			{
				return;
			}
			isCounting = true;
			countTimer = 0f;
			if (OnCountDownStarted != null)
			{
				OnCountDownStarted();
			}
		}

		void Update()
		{
			if (isCounting)
			{
				CountDown();
			}

			List<Racer_Detail> ordered = RegisteredRacers.OrderByDescending(r => r.RacerDistance).ToList();
			RegisteredRacers.Clear();
			RegisteredRacers.AddRange(ordered);
			for (int i = 0; i < RegisteredRacers.Count; i++)
			{
				RegisteredRacers[i].RacerStanding = i + 1;
			}

			if (IsRaceStarted && !IsRaceFinished)
			{
				RunRace();
			}
		}

		void CountDown()
		{
			countTimer += Time.deltaTime;
			while (countTimer >= 1f && CurrentCount > 0)
			{
				countTimer -= 1f;
				CurrentCount--;
			}
			if (CurrentCount <= 0)
			{
				isCounting = false;
				IsRaceStarted = true;
			}
		}

		void RunRace()
		{
			for (int i = 0; i < RegisteredRacers.Count; i++)
			{
				Racer_Detail racer = RegisteredRacers[i];
				if (racer.RacerFinished)
				{
					continue;
				}
				racer.RacerTotalTime += Time.deltaTime;
				racer.RacerCurrentLapTime += Time.deltaTime;
				if (racer.RacerLap > RaceLaps)
				{
					racer.RacerFinished = true;
				}
			}

			if (knockOutTime > 0f)
			{
				knockOutTime -= Time.deltaTime;
				if (knockOutTime <= 0f)
				{
					knockOutTime = 0f;
					KickLast();
				}
			}

			if (!isPlayerFinishRaised && Player1 != null && Player1.GetComponent<Racer_Register>() != null && Player1.GetComponent<Racer_Register>().RacerDetail.RacerLap > RaceLaps)
			{
				isPlayerFinishRaised = true;
				if (OnPlayerRaceFinished != null)
				{
					OnPlayerRaceFinished(RaceType);
				}
			}
		}

		void KickLast()
		{
			if (RegisteredRacers.Count == 0)
			{
				return;
			}
			Racer_Detail last = RegisteredRacers[RegisteredRacers.Count - 1];
			RegisteredRacers.RemoveAt(RegisteredRacers.Count - 1);
			if (OnRacerKicked != null)
			{
				OnRacerKicked(last);
			}
		}
	}
}
