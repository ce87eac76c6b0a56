// Stand-in for the Soomla store plug-in and the market behind it (billing): not Soomla's code and not
// rebuilt, only the members that the game's scripts call. The market answers unpaid: a purchase is
// written and nothing is granted. Only a test may set MarketPays; then a purchase raises
// OnMarketPurchase and OnItemPurchased and the item's balance grows.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion ();

		VirtualCategory[] GetCategories ();

		VirtualCurrency[] GetCurrencies ();

		VirtualCurrencyPack[] GetCurrencyPacks ();

		VirtualGood[] GetGoods ();
	}

	public class VirtualCategory
	{
	}

	public class VirtualCurrency
	{
	}

	public class VirtualCurrencyPack
	{
	}

	public class PurchaseWithMarket
	{
		public PurchaseWithMarket (string productId, double price)
		{
		}
	}

	public class PurchasableVirtualItem
	{
		public string ItemId;

		public PurchasableVirtualItem (string itemId)
		{
			ItemId = itemId;
		}
	}

	public class VirtualGood : PurchasableVirtualItem
	{
		public VirtualGood (string name, string description, string itemId, PurchaseWithMarket purchaseType) : base (itemId)
		{
		}
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG (string name, string description, string itemId, PurchaseWithMarket purchaseType) : base (name, description, itemId, purchaseType)
		{
		}
	}

	/// <summary>
	/// Owned once: its balance stays at 1.
	/// </summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG (string name, string description, string itemId, PurchaseWithMarket purchaseType) : base (name, description, itemId, purchaseType)
		{
		}
	}

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized;
		public static Action OnRestoreTransactionsStarted;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
	}

	public static class SoomlaStore
	{
		internal static IStoreAssets assets;

		public static bool Initialized { get; private set; }

		public static void Initialize (IStoreAssets storeAssets)
		{
			assets = storeAssets;
			Initialized = true;
			if (StoreEvents.OnSoomlaStoreInitialized != null) {
				StoreEvents.OnSoomlaStoreInitialized ();
			}
		}

		public static void RestoreTransactions ()
		{
			if (StoreEvents.OnRestoreTransactionsStarted != null) {
				StoreEvents.OnRestoreTransactionsStarted ();
			}
			if (StoreEvents.OnRestoreTransactionsFinished != null) {
				StoreEvents.OnRestoreTransactionsFinished (true);
			}
		}
	}

	public static class StoreInventory
	{
		/// <summary>
		/// False: the market answers unpaid. Only a test's own call may set it.
		/// </summary>
		public static bool MarketPays;
		static Dictionary<string, int> balances = new Dictionary<string, int> ();

		public static void BuyItem (string itemId)
		{
			if (!MarketPays) {
				Debug.Log ("Market: " + itemId + " was not paid");
				return;
			}
			foreach (VirtualGood good in SoomlaStore.assets.GetGoods ()) {
				if (good.ItemId == itemId) {
					balances [itemId] = good is LifetimeVG ? 1 : GetItemBalance (itemId) + 1;
					Debug.Log ("Market: " + itemId + " paid");
					if (StoreEvents.OnMarketPurchase != null) {
						StoreEvents.OnMarketPurchase (good, string.Empty, new Dictionary<string, string> ());
					}
					if (StoreEvents.OnItemPurchased != null) {
						StoreEvents.OnItemPurchased (good, string.Empty);
					}
				}
			}
		}

		public static int GetItemBalance (string itemId)
		{
			int balance;
			balances.TryGetValue (itemId, out balance);
			return balance;
		}
	}
}
