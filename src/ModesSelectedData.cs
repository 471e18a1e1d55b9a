using UnityEngine;

namespace ModeSelectionLoadingData
{
	/// <summary>
	/// The level being played, as the mode selection sets it.
	/// </summary>
	public class ModesSelectedData : SingeltonBase<ModesSelectedData>
	{
		public string modeName = "";
		/// <summary>
		/// "Classic", "1 vs 1", "Elimination", "Time Trial" or "Free Drive"; the HUD switches on it.
		/// </summary>
		public string levelName = "";
		public CustomTypes.LevelTypes levelType;
		/// <summary>
		/// Indexes into PlayerData.ModesToSave.modes and that mode's levels.
		/// </summary>
		public int ModeNumber;
		public int LevelNumber;
		/// <summary>
		/// The track scene's name.
		/// </summary>
		public string TrackName = "";

		public int TargetForOneStars;
		public int TargetForTwoStars;
		public int TargetForThreeStars;

		/// <summary>
		/// Elimination: seconds between knock-outs, and the extra wait before the first one.
		/// </summary>
		public float NextKnockOutTime;
		public float InitialWaitForFirstknockout;
	}
}
