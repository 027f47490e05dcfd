using UnityEngine;
using GoogleMobileAds.Api;

public class AdController
{
    private InterstitialAd AdmobIntertisial;
    private int rand;

    public AdController()
    {
        // Loading begins on construction, so showAds only works later.
        AdmobIntertisial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
        var request = new AdRequest.Builder().Build();
        AdmobIntertisial.LoadAd(request);
    }

    public void showAds()
    {
        // If no ad has loaded yet, nothing is shown. A shown ad is spent, so the next is requested.
        if (AdmobIntertisial.IsLoaded())
        {
            AdmobIntertisial.Show();
            AdmobIntertisial.LoadAd(new AdRequest.Builder().Build());
        }
    }


}
