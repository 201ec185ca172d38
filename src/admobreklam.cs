/*
 * Initializes mobile ads and loads a smart-size banner at the bottom of the screen as soon as this
 * object wakes.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class admobreklam : MonoBehaviour

{
    



    public BannerView reklamObjesi;
    private AdRequest reklamiAl;

    public void Awake()
    {
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");
        reklamObjesi = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
        reklamiAl = new AdRequest.Builder().Build();
        reklamObjesi.LoadAd(reklamiAl);

    }
}
