// A plain stand-in for the Prime31 Google Play billing plugin (billing services are not rebuilt).
// It answers unpaid: the account owns nothing and every purchase fails, unless a test's own call
// sets GoogleIAB.owned or GoogleIAB.paid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Prime31;

public class GooglePurchase
{
    public string productId { get; set; }
}

public class GoogleSkuInfo
{
    public string productId { get; set; }
}

public static class GoogleIABManager
{
    public static Action<GooglePurchase> purchaseSucceededEvent;
    public static Action<string, int> purchaseFailedEvent;
    public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static Action<string> queryInventoryFailedEvent;
}

public static class GoogleIAB
{
    // Only tests set these.
    public static List<string> owned = new List<string>();
    public static bool paid;

    static bool initialised;

    public static void init(string publicKey) => initialised = true;

    public static void queryInventory(string[] skus)
    {
        if (!initialised)
        {
            GoogleIABManager.queryInventoryFailedEvent?.Invoke("billing is not initialised");
            return;
        }
        var purchases = skus.Where(owned.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList();
        var skuInfos = skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList();
        GoogleIABManager.queryInventorySucceededEvent?.Invoke(purchases, skuInfos);
    }

    public static void purchaseProduct(string sku)
    {
        if (!paid)
        {
            GoogleIABManager.purchaseFailedEvent?.Invoke("purchase of " + sku + " refused: unpaid", 1);
            return;
        }
        owned.Add(sku);
        GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
    }
}

public static class Utils
{
    public static void logObject(object obj) => Debug.Log(JsonSerializer.Serialize(obj));
}
