/*
 * Declares the in-app catalog for Soomla Store: three consumable hint packs and one lifetime ad
 * removal, each sold through the platform market. Item and product IDs are the app's bundle
 * identifier plus a suffix constant, so they change whenever the bundle identifier changes.
 */
using UnityEngine;
using Soomla.Store;

public class Storeitems : IStoreAssets {
	public const string NO_ADS_LIFETIME_PRODUCT_ID = ".removeads";
	public const string Hints_10_Pack_ID = ".tenhintspack";
	public const string Hints_25_Pack_ID = ".twentyfivehintspack";
	public const string Hints_45_Pack_ID = ".fortyfivehintspack";

	/// <summary>
	/// A SingleUseVG can be bought repeatedly, each purchase adding one unit, and the number is the
	/// market price passed to PurchaseWithMarket.
	/// </summary>
	public static VirtualGood Hints_10_Pack = new SingleUseVG(
		"10 Hints",
		"A pack of 10 Hints",
		Application.bundleIdentifier + Hints_10_Pack_ID,

		new PurchaseWithMarket(Application.bundleIdentifier + Hints_10_Pack_ID, 0.99)
	);

	public static VirtualGood Hints_25_Pack = new SingleUseVG(
		"25 Hints",
		"A pack of 25 Hints",
		Application.bundleIdentifier + Hints_25_Pack_ID,

		new PurchaseWithMarket(Application.bundleIdentifier + Hints_25_Pack_ID, 2.99)
	);
	public static VirtualGood Hints_45_Pack = new SingleUseVG(
		"45 Hints",
		"A pack of 45 Hints",
		Application.bundleIdentifier + Hints_45_Pack_ID,

		new PurchaseWithMarket(Application.bundleIdentifier + Hints_45_Pack_ID, 4.99)
	);
	/// <summary>
	/// A LifetimeVG stays owned once purchased, so No Ads is bought at most once.
	/// </summary>
	public static VirtualGood  NO_ADS_LTVG = new LifetimeVG(
		"No Ads", // name
		"No More Ads!", // description
		Application.bundleIdentifier + NO_ADS_LIFETIME_PRODUCT_ID, // item id

		new PurchaseWithMarket(Application.bundleIdentifier + NO_ADS_LIFETIME_PRODUCT_ID, 0.99));



	public int GetVersion() {
		return 0;
	}

	/// <summary>
	/// Empty arrays declare that the catalog has no categories, currencies or currency packs.
	/// </summary>
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{ };
	}

	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{ };
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[]{ };
	}

	public VirtualGood[] GetGoods() {
		return new VirtualGood[] { NO_ADS_LTVG,Hints_10_Pack,Hints_25_Pack,Hints_45_Pack };
	}
}
