// Stand-in for NGUI's UILabel: a text widget; nothing is drawn, the text and colour are kept.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}
