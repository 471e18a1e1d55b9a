/*
 * Swaps gems for cash from a shop button. GemValue gems are deducted first. Only if that succeeds
 * is CashValue cash added and the game data saved; otherwise an info message is shown.
 */
using UnityEngine;

public class BuyCash : MonoBehaviour {
    public int CashValue;
    public int GemValue;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void BuyCashPress()
    {
        bool result = SingeltonBase<GameData>.Instance.playerData.Deduct(CustomTypes.Currencies.GEMS, GemValue, 0);
        if (result)
        {
            SingeltonBase<GameData>.Instance.playerData.Add(CustomTypes.Currencies.CASH, CashValue, 0);
            SingeltonBase<GameData>.Instance.Save();
        }
        else
        {
            SingeltonBase<MenusManager>.Instance.InfoMessageMenu.GetComponent<InfoMessage>().ShowMessage("You don't have enough resources!");
        }
        // The shop menu is refreshed after both outcomes, and after any save.
        SingeltonBase<MenusManager>.Instance.ShopMenu.GetComponent<ShopMenuData>().SetData();
    }
}
