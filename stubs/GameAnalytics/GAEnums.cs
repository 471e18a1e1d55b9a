// Stand-ins for the GameAnalytics SDK's event enums.
namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus
	{
		Complete
	}

	public enum GAResourceFlowType
	{
		Source,
		Sink
	}
}
