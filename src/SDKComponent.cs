using UnityEngine;

/// <summary>
/// A buyer: SDKManager calls BuySucceeded once its purchase is paid.
/// </summary>
public abstract class SDKComponent : MonoBehaviour
{
    public abstract void BuySucceeded();
}
