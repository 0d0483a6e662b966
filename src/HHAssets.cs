using UnityEngine;

namespace com.soomla.unity.example {

	/// <summary>
	/// The store's assets: the two currencies and the packs that sell them. PauseMenuScript.IAPs
	/// lists the packs in this order.
	/// </summary>
	public class HHAssets : IStoreAssets {

		public static VirtualCurrency COIN_CURRENCY = new VirtualCurrency("Coins", "Spent on the slot page", "currency_coin");

		public static VirtualCurrency POTION_CURRENCY = new VirtualCurrency("Potions", "Spent to save a game", "currency_potion");

		public static VirtualCurrencyPack COINS_PACK = new VirtualCurrencyPack("500 Coins", "A bag of coins", "coins_500", 500, "currency_coin", "0.99");

		public static VirtualCurrencyPack POTIONS_PACK = new VirtualCurrencyPack("10 Potions", "A case of potions", "potions_10", 10, "currency_potion", "0.99");

		public VirtualCurrency[] GetCurrencies(){
			return new VirtualCurrency[] { COIN_CURRENCY, POTION_CURRENCY };
		}

		public VirtualCurrencyPack[] GetCurrencyPacks(){
			return new VirtualCurrencyPack[] { COINS_PACK, POTIONS_PACK };
		}
	}
}
