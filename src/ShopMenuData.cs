using UnityEngine;

/// <summary>
/// The shop screen: shows the player's balances and holds the VIP levels that race rewards and
/// repairs read.
/// </summary>
public class ShopMenuData : MonoBehaviour
{
	public UILabel LblCash;
	public UILabel LblDiamonds;

	/// <summary>
	/// Indexed by playerData.VIPLevel; level 0, a new player's, gives nothing extra.
	/// </summary>
	public ShopClasses.VIPLevel[] VIPLevels = { new ShopClasses.VIPLevel() };

	void OnEnable()
	{
		SetData();
	}

	/// <summary>
	/// Called again after every purchase, so the balances show at once.
	/// </summary>
	public void SetData()
	{
		LblCash.text = SingeltonBase<GameData>.Instance.playerData.totalCash.ToString();
		LblDiamonds.text = SingeltonBase<GameData>.Instance.playerData.totalGems.ToString();
	}
}
