using System;
using CustomTypes;

// Data of the shop's offers and of the VIP levels the shop lists.
namespace ShopClasses
{
	/// <summary>
	/// A luxury gift bundle bought in the store: key is the store product, rewardCurrency the amount
	/// of currency it pays, giftCarsIndexes the menu vehicles it can unlock.
	/// </summary>
	[Serializable]
	public class LuxuryClass
	{
		public string key = "";
		public Currencies currency;
		public int rewardCurrency;
		public int[] giftCarsIndexes = new int[0];
		public bool chooseRandomOneCar;
		public bool isAllPaintUnlock;
	}

	/// <summary>
	/// Both values are percents: LevelReward is paid on top of a race's bonus, CarDamage is taken
	/// off the price of a repair.
	/// </summary>
	[Serializable]
	public class VIPLevel
	{
		public float LevelReward;
		public float CarDamage;
	}
}
