using UnityEngine;

public class TapjoyEventHandler : MonoBehaviour {
	
	void Start () 
	{	
		//subscibe to events :
		TapjoyUnity.Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		// Handlers are added on Start and never removed.
		TapjoyUnity.Tapjoy.OnConnectFailure += HandleConnectFailure;
	}
	
	// Update is called once per frame
	void Update () {
	
	}	
	
	//handle event
	public void HandleConnectSuccess()
	{
		Debug.Log ("Tapjoy Connect Success");
	}
	
	/// <summary>
	/// Only logs the outcome; nothing retries the connection.
	/// </summary>
	public void HandleConnectFailure()
	{
		Debug.Log ("Tapjoy Connect Failure");
	}	
}
