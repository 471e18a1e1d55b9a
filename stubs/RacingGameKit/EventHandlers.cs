// Stand-in for Racing Game Kit's EventHandlers: the delegates of the race manager's events.
namespace RacingGameKit
{
	public static class EventHandlers
	{
		public delegate void CountDownStartedEventHandler();

		public delegate void RacePlayerFinishedEventHandler(RaceTypeEnum RaceType);

		public delegate void RacerKickedEventHandler(Racer_Detail racer);
	}
}
