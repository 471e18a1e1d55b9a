using UnityEngine;
using GameAnalyticsSDK;

/// <summary>
/// Hands the game's analytics events to GameAnalytics.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
	public void LogProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
	{
		GameAnalytics.NewProgressionEvent(status, progression01, progression02, progression03, score);
	}

	/// <summary>
	/// isSink: true for currency or items spent, false for ones received.
	/// </summary>
	public void LogResourceEvent(bool isSink, string currency, float amount, string itemType, string itemId)
	{
		GAResourceFlowType flowType;
		if (isSink)
		{
			flowType = GAResourceFlowType.Sink;
		}
		else
		{
			flowType = GAResourceFlowType.Source;
		}
		GameAnalytics.NewResourceEvent(flowType, currency, amount, itemType, itemId);
	}
}
