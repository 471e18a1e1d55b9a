// Stand-in for Racing Game Kit's Racer_Register: the component that enters a car in the race and
// holds its Racer_Detail.
using UnityEngine;

namespace RacingGameKit
{
	public class Racer_Register : MonoBehaviour
	{
		public Racer_Detail RacerDetail = new Racer_Detail();

		public bool IsRacerFinished
		{
			get { return RacerDetail.RacerFinished; }
		}
	}
}
