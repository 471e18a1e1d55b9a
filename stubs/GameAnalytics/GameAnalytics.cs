// Stand-in for the GameAnalytics SDK's GameAnalytics class: no analytics server here, so each
// event is written to the log.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
		{
			Debug.Log("GameAnalytics progression event: " + progressionStatus + " " + progression01 + ":" + progression02 + ":" + progression03 + " score " + score);
		}

		public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			Debug.Log("GameAnalytics resource event: " + flowType + " " + amount + " " + currency + " " + itemType + ":" + itemId);
		}
	}
}
