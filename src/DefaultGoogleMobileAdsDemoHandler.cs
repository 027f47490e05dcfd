using GoogleMobileAds.Api;
using UnityEngine;

/// This is a sample implementation of the IDefaultInAppPurchaseProcessor that will grant all
/// purchase requests triggered by the client by calling FinishPurchase.
public class DefaultGoogleMobileAdsDemoHandler : IDefaultInAppPurchaseProcessor
{
    // Warning: This is true for demo purposes only.  Your valid skus should be retrieved from
    //          your app during initialization.
    readonly string[] validSkus = { "android.test.purchased", "remove_ads" };

    /// <summary>
    /// Calls FinishPurchase on every result without checking which sku was bought.
    /// </summary>
    public void ProcessCompletedInAppPurchase(IInAppPurchaseResult result)
    {
		// All purchased are automatically granted for demonstration purposes only.
		// It is recommended that you verify the fields IInAppPuchaseResult and set
		// AndroidPublicKey for production applications.
        result.FinishPurchase();
    }

    /// <summary>
    /// Exact, case-sensitive match against validSkus. A null or unlisted sku never matches, so it
    /// is logged and rejected.
    /// </summary>
    public bool IsValidPurchase(string sku)
    {
        foreach (string validSku in validSkus)
        {
            if (sku == validSku)
            {
                return true;
            }
        }
        // Reached only after every entry failed to match.
        Debug.Log("SKU Not found!: " + sku);
        return false;
    }

// Warning: Provide your public key for demo purposes only.  You should inject
//          this at runtime from a source that is unique to your game and game installation.
	public string AndroidPublicKey
	    {
	        get { return null; }
	    }
}
