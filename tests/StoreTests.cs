using Prime31;
using UnityEngine;
using Xunit;

// PlayerPrefs and the billing stand-in are static: the tests run one at a time, each from a clean start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreTests
{
    static readonly string[] levels = { gameEnum.LevelsUnlockedTh_1, gameEnum.LevelsUnlockedTh_2, gameEnum.LevelsUnlockedTh_3, gameEnum.LevelsUnlockedTh_4 };
    static readonly string[] trucks = { gameEnum.Truck2UnLocked, gameEnum.Truck3UnLocked, gameEnum.Truck4UnLocked, gameEnum.Truck5UnLocked };

    /// <summary>
    /// purchases counts both succeeded and failed purchase events, so it counts every purchase
    /// started; queries counts only successful inventory queries.
    /// </summary>
    int purchases, queries;

    public StoreTests()
    {
        PlayerPrefs.DeleteAll();
        GoogleIAB.owned.Clear();
        GoogleIAB.paid = false;
        // Drops the handlers of earlier tests' scenes and counts what this test starts.
        GoogleIABManager.purchaseSucceededEvent = purchase => purchases++;
        GoogleIABManager.purchaseFailedEvent = (error, code) => purchases++;
        GoogleIABManager.queryInventorySucceededEvent = (owned, skus) => queries++;
        GoogleIABManager.queryInventoryFailedEvent = null;
    }

    static void AssertGranted(int level, string truck)
    {
        Assert.All(levels, key => Assert.Equal(level, PlayerPrefs.GetInt(key)));
        Assert.All(trucks, key => Assert.Equal(truck, PlayerPrefs.GetString(key)));
    }

    [Theory]
    [InlineData("com.euro.bus.simulator.unlocklevels", 5, "")]
    [InlineData("com.euro.bus.simulator.unlockbusesandleveles", 5, "true")]
    [InlineData("com.euro.bus.simulator.unlockallbuses", 0, "true")]
    public void StartRestoresOwnedProducts(string product, int level, string truck)
    {
        // Owning unlocklevels grants only the levels, unlockallbuses only the trucks, and the
        // combined product both.
        GoogleIAB.owned.Add(product);
        Program.Start();
        AssertGranted(level, truck);
    }

    [Fact]
    public void PaidTapGrantsItsProductAndHidesItsButtonOnTheNextFrame()
    {
        GoogleIAB.paid = true;
        var store = Program.Start();
        // Button(200) spans y 200 to 250 at x 0 to 100, so 50,225 lands on the levels-and-trucks
        // button.
        Program.Frame("50,225");
        AssertGranted(5, "true");
        // A second tap at the same point: by then the button must be hidden, and purchases staying
        // at 1 shows no second purchase began.
        Program.Frame("50,225");
        Assert.False(store.Btn_Buy_UnLckLvlnTrucks.gameObject.activeInHierarchy);
        Assert.Equal(1, purchases);
    }

    [Fact]
    public void UnpaidTapGrantsNothingAndQueriesAgain()
    {
        Program.Start();
        // 50,125 hits the all-levels button (y 100 to 150); unpaid, it fails, and queries reaching
        // 2 means one query at Start and another after the failure.
        Program.Frame("50,125");
        Assert.Equal(1, purchases);
        Assert.Equal(2, queries);
        AssertGranted(0, "");
    }

    [Theory]
    [InlineData("com.euro.bus.simulator.noads", false, true, true)]
    [InlineData("com.euro.bus.simulator.unlocklevels", true, false, true)]
    [InlineData("com.euro.bus.simulator.unlockbusesandleveles", true, false, false)]
    public void StartHidesTheButtonsOfOwnedProducts(string product, bool noAds, bool allLevels, bool levelsAndTrucks)
    {
        GoogleIAB.owned.Add(product);
        var store = Program.Start();
        // Only the owned product's buttons go inactive; the combined product hides both unlock
        // buttons.
        Assert.Equal(new[] { noAds, allLevels, levelsAndTrucks },
            new[] { store.Btn_Buy_NoAds.gameObject.activeInHierarchy, store.Btn_Buy_UnLckAllLevels.gameObject.activeInHierarchy, store.Btn_Buy_UnLckLvlnTrucks.gameObject.activeInHierarchy });
    }

    [Fact]
    public void TapsOnAHiddenButtonOutsideTheButtonsOrOffTheStoreStartNoPurchase()
    {
        GoogleIAB.owned.Add("com.euro.bus.simulator.unlocklevels");
        Program.Start();
        // This button is hidden because unlocklevels is owned.
        Program.Frame("50,125");
        Program.Frame("300,300");
        MenuGUI_FT.myScript.IamIn = "menu";
        // 50,25 lies on the no-ads button, but the menu is no longer on the store.
        Program.Frame("50,25");
        Assert.Equal(0, purchases);
    }
}
