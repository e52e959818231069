/*
 * Loads a standard-size banner ad at the bottom of the screen through the Google Mobile Ads API
 * when RequestBanner is called, from an object that survives scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdmobController : MonoBehaviour {

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public void RequestBanner() {
        //広告ユニットID
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        GoogleMobileAds.Api.BannerView banner;
        // The banner view is kept only in a local variable, so nothing else here can later hide or
        // destroy it.
        banner = new GoogleMobileAds.Api.BannerView(adUnitId, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        banner.LoadAd(request);
    }
}
