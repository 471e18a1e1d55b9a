// Stand-in for NGUI's UIProgressBar: a bar whose value runs from 0 (empty) to 1 (full).
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float _value;

	/// <summary>
	/// Kept between 0 and 1.
	/// </summary>
	public float value
	{
		get { return _value; }
		set { _value = Mathf.Clamp(value, 0f, 1f); }
	}
}
