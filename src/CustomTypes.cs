using System;
using UnityEngine;

// Enums and small data types shared by the menus, the HUD and the saved player data.
namespace CustomTypes
{
	public enum Currencies
	{
		CASH,
		GEMS
	}

	public enum ControlType
	{
		TILT,
		TOUCH,
		SWIPE
	}

	public enum GraphicsQuality
	{
		HIGH,
		LOW
	}

	public enum LevelTypes
	{
		CLASSIC,
		ELIMINATION,
		ONEvsONE,
		TIMETRIAL,
		FREEDRIVE
	}

	/// <summary>
	/// An amount of one currency with the widgets that show it: the value as text and only that
	/// currency's icon.
	/// </summary>
	[Serializable]
	public class CurrencyPrice
	{
		public Currencies currency;
		public int value;
		public UILabel label;
		public UISprite cashSprite;
		public UISprite gemSprite;

		public void SetData()
		{
			label.text = value.ToString();
			cashSprite.gameObject.SetActive(currency == Currencies.CASH);
			gemSprite.gameObject.SetActive(currency == Currencies.GEMS);
		}
	}
}
