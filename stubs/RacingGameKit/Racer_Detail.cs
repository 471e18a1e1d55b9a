// Stand-in for Racing Game Kit's Racer_Detail: one racer's place, distance, lap and times.
using System;

namespace RacingGameKit
{
	[Serializable]
	public class Racer_Detail
	{
		public string RacerName = "";
		public bool IsPlayer;
		public int RacerStanding;
		public float RacerDistance;
		public int RacerLap;
		public float RacerTotalTime;
		public float RacerCurrentLapTime;
		public float RacerBestTime;
		public bool RacerWrongWay;
		public bool RacerFinished;
	}
}
