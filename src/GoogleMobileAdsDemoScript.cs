using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// AdMob, on the object "AdMob" that every scene finds by name: a banner unless ads were removed,
/// and an interstitial kept loaded.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public string bannerAdUnitId = "ADMOB_BANNER_UNIT_ID";
    public string interstitialAdUnitId = "ADMOB_INTERSTITIAL_UNIT_ID";

    BannerView bannerView;
    InterstitialAd interstitial;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            bannerView = new BannerView(bannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
            bannerView.LoadAd(new AdRequest.Builder().Build());
        }
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialAdUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        RequestInterstitial();
    }

    public void HideAd()
    {
        // No banner was made when ads were already removed at start.
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }
}
