// Stand-in for the game's store service over Prime31's in-app billing: no store is reachable
// here, so every product is unpaid unless a test marks it paid.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class StoreManager : SingeltonBase<StoreManager>
	{
		readonly HashSet<string> paidProducts = new HashSet<string>();

		/// <summary>
		/// For tests only: the store answers this product as paid.
		/// </summary>
		public void MarkPaid(string key)
		{
			paidProducts.Add(key);
		}

		/// <summary>
		/// Sends the caller the callback when the product is paid; else nothing is bought.
		/// </summary>
		public void PurchaseProduct(string key, GameObject caller, string callback, bool consumable)
		{
			if (paidProducts.Contains(key))
			{
				caller.SendMessage(callback);
			}
			else
			{
				Debug.Log("Store: purchase of " + key + " not made");
			}
		}

		/// <summary>
		/// Sends the caller RestoreSuccess when the product is paid, else RestoreFailed.
		/// </summary>
		public void RestorePurchase(string key, GameObject caller, string callback, bool consumable)
		{
			if (paidProducts.Contains(key))
			{
				caller.SendMessage("RestoreSuccess");
			}
			else
			{
				caller.SendMessage("RestoreFailed");
			}
		}
	}
}
