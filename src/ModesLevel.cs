using UnityEngine;

/// <summary>
/// A level card's data, shown by the LevelDisplayer on the same object.
/// </summary>
public class ModesLevel : MonoBehaviour
{
	public string Name = "";
	public int StarsToUnlock;
	public CustomTypes.LevelTypes levelType;
	/// <summary>
	/// The record in the mode's own unit: rank, metres or seconds.
	/// </summary>
	public int Rank;
	public bool isLocked;
	public int starsCollected;
}
