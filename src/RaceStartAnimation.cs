using UnityEngine;

/// <summary>
/// Placeholder hook for the start-of-race animation.
/// </summary>
public class RaceStartAnimation : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
