/*
 * A singleton component whose object survives scene loads; later duplicates destroy themselves.
 */
using UnityEngine;

public class PreventDuplication : SingeltonBase<PreventDuplication>
{
	void Start() {
		DontDestroyOnLoad(gameObject);
	}
}
