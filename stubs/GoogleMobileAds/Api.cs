// Stand-in for the AdMob plug-in (GoogleMobileAds.Api), which cannot run here: LoadAd makes an ad
// ready, Show prints it as "ads: ..." and spends it, a banner prints when it loads. A purchase
// processor is kept and never called: this stand-in completes no purchase by itself (unpaid).
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public interface IInAppPurchaseResult
    {
        void FinishPurchase();
    }

    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey { get; }
    }

    public class InterstitialAd
    {
        private readonly string mAdUnitId;
        private bool mLoaded;

        /// The last interstitial shown, for a test to reach its purchase processor.
        public static InterstitialAd lastShown;

        public InterstitialAd(string adUnitId) { mAdUnitId = adUnitId; }

        public IDefaultInAppPurchaseProcessor purchaseProcessor { get; private set; }

        public void LoadAd(AdRequest request) { mLoaded = true; }
        public bool IsLoaded() { return mLoaded; }
        public void SetInAppPurchaseProcessor(IDefaultInAppPurchaseProcessor processor) { purchaseProcessor = processor; }

        public void Show()
        {
            if (!mLoaded) return;
            mLoaded = false;
            lastShown = this;
            Debug.Log("ads: interstitial " + mAdUnitId + " shown" + (purchaseProcessor == null ? "" : ", purchases by " + purchaseProcessor.GetType().Name));
        }
    }

    public class AdSize
    {
        private readonly string mName;

        private AdSize(string name) { mName = name; }

        public static AdSize Banner { get { return new AdSize("Banner"); } }

        public override string ToString() { return mName; }
    }

    public enum AdPosition { Top }

    public class BannerView
    {
        private readonly string mAdUnitId;
        private readonly AdSize mAdSize;
        private readonly AdPosition mPosition;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            mAdUnitId = adUnitId;
            mAdSize = adSize;
            mPosition = position;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("ads: banner " + mAdUnitId + " (" + mAdSize + ") loaded at the " + mPosition.ToString().ToLower());
        }
    }
}
