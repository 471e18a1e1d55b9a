// Stand-in for Racing Game Kit's RGKCar_Setup: the car's settings, of which the scripts use the
// nitro tank and the automatic gearbox.
using System;
using UnityEngine;

namespace RacingGameKit.RGKCar
{
	public class RGKCar_Setup : MonoBehaviour
	{
		[Serializable]
		public class NitroData
		{
			public float NitroLeft = 100f;
			public float InitialAmount = 100f;
		}

		[Serializable]
		public class EngineSettings
		{
			public bool Automatic = true;
		}

		public NitroData Nitro = new NitroData();
		public EngineSettings EngineData = new EngineSettings();
	}
}
