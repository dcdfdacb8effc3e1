using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The banner is requested once in Start and only when arrayTest.Ads_Enabled is true.
/// </summary>
public class AdManager: MonoBehaviour
{
    

    public ArrayTest arrayTest;
    [Header("Banner Ad ID")]
    [SerializeField] string AdID;
    // The banner of the last load, destroyed when the scene loads again and a new one is made.
    static BannerView bannerView;

    void Start()
    {
        if(arrayTest.Ads_Enabled == true)
        {
            showBannerAd();
        }
        
    }

    void showBannerAd()
    {
        AdRequest adRequest = new AdRequest.Builder().Build();
        bannerView?.Destroy();
        // Smart banner sized to the screen width, anchored at the top.
        bannerView = new BannerView(AdID, AdSize.SmartBanner, AdPosition.Top);
        bannerView.LoadAd(adRequest);
    }
    
}
