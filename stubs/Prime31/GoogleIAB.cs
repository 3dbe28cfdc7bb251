// Stands in for the Google Play in-app billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo). Nothing is ever bought or owned: billing is supported, the inventory holds no
// purchase, every purchase fails unpaid and every consume fails. Answers come in a later frame.
using System;
using System.Collections.Generic;
using Prime31;

public static class GoogleIAB
{
	public static void init(string publicKey) { PluginRunner.Later(GoogleIABManager.billingSupported); }

	public static void queryInventory(string[] skus) { PluginRunner.Later(GoogleIABManager.inventory); }

	public static void purchaseProduct(string sku)
	{
		PluginRunner.Later(() => GoogleIABManager.purchaseFailed("unpaid: " + sku + " was not bought", 1));
	}

	public static void consumeProduct(string sku)
	{
		PluginRunner.Later(() => GoogleIABManager.consumeFailed("not owned: " + sku));
	}
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void billingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void inventory()
	{
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
	}
	internal static void purchaseFailed(string error, int response) { if (purchaseFailedEvent != null) purchaseFailedEvent(error, response); }
	internal static void consumeFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }
}

public class GooglePurchase
{
	public string productId;

	public override string ToString() { return "GooglePurchase " + productId; }
}

public class GoogleSkuInfo { }
