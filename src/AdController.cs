using UnityEngine;
using GoogleMobileAds.Api;

public class AdController
{
    private InterstitialAd AdmobInterstitial;
    private int rand;

    public AdController()
    {
        // Loading begins on construction, so showAds only works later.
        AdmobInterstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
        var request = new AdRequest.Builder().Build();
        AdmobInterstitial.LoadAd(request);
    }

    public void showAds()
    {
        // If no ad has loaded yet, nothing is shown. A shown ad is spent, so the next is requested.
        if (AdmobInterstitial.IsLoaded())
        {
            AdmobInterstitial.Show();
            AdmobInterstitial.LoadAd(new AdRequest.Builder().Build());
        }
    }


}
