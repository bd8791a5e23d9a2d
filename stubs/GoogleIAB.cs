// Stand-in for the Google Play billing plug-in. It answers unpaid, on the next frame as the store
// would: the inventory holds no purchase and every purchase fails. Only a test's own call to
// ownedForTests marks a product as owned.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase { public string productId; }
public class GoogleSkuInfo { public string productId; }

public static class GoogleIAB
{
    public static readonly HashSet<string> ownedForTests = new HashSet<string>();

    /// <summary>
    /// The key is ignored and billing is always reported supported, so billingNotSupportedEvent
    /// never fires here, unlike the real plug-in, which raises it when billing cannot start.
    /// </summary>
    public static void init(string publicKey) => GoogleIABManager.Answer(() => GoogleIABManager.Supported());

    public static void queryInventory(string[] skus) => GoogleIABManager.Answer(() => GoogleIABManager.Inventory(
        skus.Where(ownedForTests.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList(),
        skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList()));

    public static void purchaseProduct(string sku) => GoogleIABManager.Answer(() => GoogleIABManager.Failed("not paid: " + sku));
}

public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void Answer(Action answer) => Player.later.Add(answer);
    internal static void Supported() => billingSupportedEvent?.Invoke();
    internal static void Inventory(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) => queryInventorySucceededEvent?.Invoke(purchases, skus);
    internal static void Failed(string error) => purchaseFailedEvent?.Invoke(error);
}
