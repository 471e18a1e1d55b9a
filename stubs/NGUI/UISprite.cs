// Stand-in for NGUI's UISprite: an atlas sprite widget; nothing is drawn, the sprite's name is kept.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}
