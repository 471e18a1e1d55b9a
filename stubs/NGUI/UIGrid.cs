// Stand-in for NGUI's UIGrid: lays its children out in rows; repositionNow asks for a new layout.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public bool repositionNow;
}
