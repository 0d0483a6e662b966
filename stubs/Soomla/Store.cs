// Stand-in for the Soomla store plug-in and the app store's billing behind it, written for this
// project from the scripts' calls; not the maker's code. Balances are kept per item id (the
// player saves them in its data folder); billing always answers unpaid.
using System.Collections.Generic;
using UnityEngine;

namespace com.soomla.unity
{
	public interface IStoreAssets
	{
		VirtualCurrency[] GetCurrencies();
		VirtualCurrencyPack[] GetCurrencyPacks();
	}

	public class VirtualCurrency
	{
		public readonly string Name, Description, ItemId;

		public VirtualCurrency(string name, string description, string itemId)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
		}
	}

	public class VirtualCurrencyPack
	{
		public readonly string Name, Description, ItemId, CurrencyItemId, Price;
		public readonly int CurrencyAmount;

		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, string price)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
			Price = price;
		}
	}

	public static class StoreController
	{
		internal static IStoreAssets assets;

		public static void Initialize(IStoreAssets storeAssets)
		{
			assets = storeAssets;
			foreach (VirtualCurrency c in storeAssets.GetCurrencies())
				if (!StoreInventory.balances.ContainsKey(c.ItemId)) StoreInventory.balances[c.ItemId] = 0;
		}

		public static void StoreOpening() { Engine.Print("store: opened"); }
		public static void StoreClosing() { Engine.Print("store: closed"); }
	}

	public static class StoreInfo
	{
		public static List<VirtualCurrencyPack> GetVirtualCurrencyPacks()
		{
			return new List<VirtualCurrencyPack>(StoreController.assets.GetCurrencyPacks());
		}
	}

	public static class StoreInventory
	{
		public static readonly SortedDictionary<string, int> balances = new SortedDictionary<string, int>();

		public static int GetItemBalance(string itemId) { return balances.TryGetValue(itemId, out int b) ? b : 0; }
		public static void GiveItem(string itemId, int amount) { balances[itemId] = GetItemBalance(itemId) + amount; }
		public static void TakeItem(string itemId, int amount) { balances[itemId] = GetItemBalance(itemId) - amount; }

		/// <summary>A currency pack is given only when billing answers paid.</summary>
		public static void BuyItem(string itemId)
		{
			VirtualCurrencyPack pack = StoreInfo.GetVirtualCurrencyPacks().Find(p => p.ItemId == itemId);
			if (Billing.Purchase(itemId, pack.Price))
				GiveItem(pack.CurrencyItemId, pack.CurrencyAmount);
			else
				Engine.Print("store: " + itemId + " not paid, nothing given");
		}
	}

	/// <summary>The app store's billing: no payment can be made here, so it always answers unpaid.</summary>
	static class Billing
	{
		internal static bool Purchase(string productId, string price)
		{
			Engine.Print("billing: purchase of " + productId + " for " + price + " refused (unpaid)");
			return false;
		}
	}
}
