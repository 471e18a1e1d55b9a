// Stand-in for Racing Game Kit's RaceTypeEnum: the kinds of race the kit runs.
namespace RacingGameKit
{
	public enum RaceTypeEnum
	{
		Cups,
		TimeAttack
	}
}
