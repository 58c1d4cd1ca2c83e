// Stand-in for the Soomla Store billing SDK (Soomla.Store): the catalogue that Initialize registers,
// balances kept per item id, and a market that answers unpaid unless a test's own call sets
// Market.Pays.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store {
	public interface IStoreAssets {
		int GetVersion ();
		VirtualCurrency[] GetCurrencies ();
		VirtualGood[] GetGoods ();
		VirtualCurrencyPack[] GetCurrencyPacks ();
		VirtualCategory[] GetCategories ();
	}

	public abstract class VirtualItem {
		public readonly string Name, Description, ItemId;

		protected VirtualItem (string name, string description, string itemId) {
			Name = name;
			Description = description;
			ItemId = itemId;
		}
	}

	public class VirtualCurrency : VirtualItem {
		public VirtualCurrency (string name, string description, string itemId) : base (name, description, itemId) {
		}
	}

	public class VirtualCurrencyPack : VirtualItem {
		public readonly int CurrencyAmount;
		public readonly string CurrencyItemId;
		public readonly PurchaseType PurchaseType;

		public VirtualCurrencyPack (string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType) : base (name, description, itemId) {
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
			PurchaseType = purchaseType;
		}
	}

	public class VirtualGood : VirtualItem {
		public readonly PurchaseType PurchaseType;

		public VirtualGood (string name, string description, string itemId, PurchaseType purchaseType) : base (name, description, itemId) {
			PurchaseType = purchaseType;
		}
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG (string name, string description, string itemId, PurchaseType purchaseType) : base (name, description, itemId, purchaseType) {
		}
	}

	public class VirtualCategory {
		public readonly string Name;
		public readonly List<string> GoodItemIds;

		public VirtualCategory (string name, List<string> goodItemIds) {
			Name = name;
			GoodItemIds = goodItemIds;
		}
	}

	public abstract class PurchaseType {
	}

	public class PurchaseWithMarket : PurchaseType {
		public readonly string ProductId;
		public readonly double Price;

		public PurchaseWithMarket (string productId, double price) {
			ProductId = productId;
			Price = price;
		}
	}

	/// <summary>The app store's side of a purchase: unpaid, unless a test sets Pays.</summary>
	public static class Market {
		public static bool Pays;
	}

	public static class SoomlaStore {
		/// <summary>
		/// Unlike Soomla, which also records categories, this stub only builds the catalogue from
		/// currencies, goods and packs; GetVersion and GetCategories are never called.
		/// </summary>
		public static void Initialize (IStoreAssets assets) {
			List<VirtualItem> items = new List<VirtualItem> ();
			items.AddRange (assets.GetCurrencies ());
			items.AddRange (assets.GetGoods ());
			items.AddRange (assets.GetCurrencyPacks ());
			foreach (VirtualItem item in items)
				StoreInventory.items [item.ItemId] = item;
		}
	}

	public static class StoreInventory {
		internal static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem> ();
		static readonly Dictionary<string, int> balances = new Dictionary<string, int> ();

		static VirtualItem Item (string itemId) {
			if (!items.TryGetValue (itemId, out VirtualItem item))
				throw new ArgumentException ("unknown item id " + itemId);
			return item;
		}

		public static int GetItemBalance (string itemId) {
			Item (itemId);
			return balances.TryGetValue (itemId, out int balance) ? balance : 0;
		}

		public static void GiveItem (string itemId, int amount) {
			balances [itemId] = GetItemBalance (itemId) + amount;
		}

		/// <summary>A pack bought through the market credits its currency once the market is paid.</summary>
		public static void BuyItem (string itemId) {
			// In Soomla, buying a market item opens the store's purchase flow and credits the
			// currency later through purchase events. This stub settles the purchase at once: it
			// credits the currency only when Market.Pays is set, and otherwise just logs that the
			// purchase went unpaid.
			VirtualCurrencyPack pack = Item (itemId) as VirtualCurrencyPack;
			PurchaseWithMarket market = pack == null ? null : pack.PurchaseType as PurchaseWithMarket;
			if (market == null)
				throw new ArgumentException (itemId + " is not a currency pack sold through the market");
			Debug.Log ("market: " + market.ProductId + (Market.Pays ? " paid" : " unpaid"));
			if (Market.Pays)
				GiveItem (pack.CurrencyItemId, pack.CurrencyAmount);
		}
	}
}
