/*
 * Applies an inspector-set control preset: SetContoles writes the throttle mode and control type
 * into the player data, then has the player vehicle reapply its controls.
 */
using UnityEngine;

public class ControlType : MonoBehaviour {
    public bool isAutoThrottle;
    public CustomTypes.ControlType controlType;

	// Use this for initialization
	void Start () {
	}

    public void SetContoles()
    {
        SingeltonBase<GameData>.Instance.playerData.isAutoAcceleration = isAutoThrottle;
        SingeltonBase<GameData>.Instance.playerData.controlType = controlType;
        SingeltonBase<GameData>.Instance.playerVehicle.GetComponent<VehicleDataGameplay>().SetControl();
    }

}
