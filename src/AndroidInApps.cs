/*
 * Connects to Google Play billing through the Prime31 plugin and turns owned or newly bought
 * products into PlayerPrefs values that other game code can read. Start stores the instance,
 * starts billing, attaches handlers to the purchase and inventory events, and then queries the
 * four product ids. A successful purchase and a successful inventory query run the same
 * per-product writes, so a product restored by a query ends in the same stored state as one just
 * bought. A failed purchase triggers a fresh inventory query.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class AndroidInApps : MonoBehaviour
{

    /// <summary>
    /// Static handle to the active component, assigned in Start; it stays null until Start has run.
    /// </summary>
    public static AndroidInApps obj;

    void Start()
    {
        obj = this;

        string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";
        GoogleIAB.init(base64EncodedPublicKey);

        // The handlers are attached before queryInventory is called below, so they are in place
        // when the query result arrives.
        GoogleIABManager.purchaseSucceededEvent += PurchaseSucceededEvent;
         GoogleIABManager.purchaseFailedEvent += PurchaseFailedEvent;
        //Query
        GoogleIABManager.queryInventorySucceededEvent += QueryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += QueryInventoryFailedEvent;



        // These four ids are listed again in PurchaseFailedEvent. A new product needs adding to
        // both arrays and to the id checks in both success handlers.
        string[] productIdentifiers = { "com.euro.bus.simulator.noads", "com.euro.bus.simulator.unlockallbuses", "com.euro.bus.simulator.unlocklevels", "com.euro.bus.simulator.unlockbusesandleveles" };
        GoogleIAB.queryInventory(productIdentifiers);
    }
    /// <summary>
    /// Each if compares productId on its own, and an id that matches none of them writes nothing.
    /// Every write sets a fixed value instead of adding to one, so handling the same purchase twice
    /// gives the same stored state.
    /// </summary>
    void PurchaseSucceededEvent(GooglePurchase purchase)
    {

        if (purchase.productId == "com.euro.bus.simulator.noads")
        {
            PlayerPrefs.SetInt("NoAdsBuy", 1);

        }
        if (purchase.productId == "com.euro.bus.simulator.unlockallbuses")
        {
            PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
            PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
            PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
            PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
        }
        // Each of the four level keys is set to 5 outright, so a key that already holds 5 keeps
        // it.
        if (purchase.productId == "com.euro.bus.simulator.unlocklevels")
        {
            //buyed all levels in the game 
            PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_1, 5);
            PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_2, 5);
            PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_3, 5);
            PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_4, 5);

        }
        // The combined product repeats both the bus writes and the level writes above.
        if (purchase.productId == "com.euro.bus.simulator.unlockbusesandleveles")
        {
            PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
            PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
            PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
            PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
            //buyed all levels in the game 
            PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_1, 5);
            PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_2, 5);
            PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_3, 5);
            PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_4, 5);
        }


    }




    /// <summary>
    /// The error text and code are not used. A new inventory query runs, and its success handler
    /// reapplies the unlocks for every product the account already owns.
    /// </summary>
    void PurchaseFailedEvent(string error, int errorCode)
    {
        string[] productIdentifiers = { "com.euro.bus.simulator.noads", "com.euro.bus.simulator.unlockallbuses", "com.euro.bus.simulator.unlocklevels", "com.euro.bus.simulator.unlockbusesandleveles" };
        GoogleIAB.queryInventory(productIdentifiers);
    }


    /// <summary>
    /// Left empty, so a failed query keeps whatever PlayerPrefs values were stored earlier.
    /// </summary>
    void QueryInventoryFailedEvent(string error)
    {
    }

    /// <summary>
    /// The skus list is only logged. Each owned purchase goes through the same id checks as
    /// PurchaseSucceededEvent, so keep the two handlers matched when changing either one.
    /// </summary>
    void QueryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));

        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
        foreach (var purchase in purchases)
        {

            if (purchase.productId == "com.euro.bus.simulator.noads")
            {
                PlayerPrefs.SetInt("NoAdsBuy", 1);

            }
            if (purchase.productId == "com.euro.bus.simulator.unlockallbuses")
            {
                PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
                PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
                PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
                PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
            }
            if (purchase.productId == "com.euro.bus.simulator.unlocklevels")
            {
                //buyed all levels in the game 
                PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_1, 5);
                PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_2, 5);
                PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_3, 5);
                PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_4, 5);

            }
            if (purchase.productId == "com.euro.bus.simulator.unlockbusesandleveles")
            {
                PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
                PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
                PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
                PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
                //buyed all levels in the game 
                PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_1, 5);
                PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_2, 5);
                PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_3, 5);
                PlayerPrefs.SetInt(gameEnum.LevelsUnlockedTh_4, 5);
            }


        }
    }



}
