/*
 * Shows an interstitial ad on the third death. The ad is created and loaded only if the static
 * death count is already 3 when this object wakes. It is shown once the ui reports game over, and
 * then the count resets.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class admobreklam1 : MonoBehaviour
{
    public uiManager ui;
   

        public InterstitialAd reklamObjesi;
        private AdRequest reklamIstegi;

        private void Awake()
        {
            if (uiManager.deathCount == 3)
            {
                MobileAds.Initialize("YOUR_ADMOB_APP_ID");
                reklamObjesi = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
                reklamObjesi.LoadAd(new AdRequest.Builder().Build());

            }
            //reklam objenin aktif olmadığı anlarda req motorunun çalışmasını engelliyor. zaten boşu boşuna motor çalışmıyor.sadece ölünce reklam getiriyor.
            else if (reklamObjesi != null)
            {
                reklamObjesi.Destroy();

            }
        }
        private void Update()
        {
            if (uiManager.deathCount == 3 && ui.gameOver)
            {
                reklamObjesi.Show();
            // Resetting the count to 0 means the ad shows once per three deaths.
            uiManager.deathCount = 0;

            }
            
        }
    }
