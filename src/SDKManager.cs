using UnityEngine;

/// <summary>
/// The game's bridge to the app store, made at first use.
/// </summary>
public class SDKManager
{
    private static SDKManager instance;

    public static SDKManager Instance()
    {
        return instance ??= new SDKManager();
    }

    public void BillItem(SDKComponent buyer, string purchaseId)
    {
        if (AppStore.Bill(purchaseId))
        {
            buyer.BuySucceeded();
        }
        else
        {
            Debug.Log(purchaseId + " was not paid");
        }
    }
}
