// Stand-in for NGUI's UIToggle: a checkbox or radio button that is on or off.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool value;

	public void Set(bool state)
	{
		value = state;
	}
}
