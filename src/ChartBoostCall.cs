/*
 * Caches Chartboost ads on Awake unless the "RemoveAds" pref is nonzero, and on Start shows the
 * AdMob interstitial once when AppController.chartBoostMainMenu is set.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
public class ChartBoostCall : MonoBehaviour
{
    void Awake () {
        // A missing "RemoveAds" key reads as 0, so ads stay enabled until it is set.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            Chartboost.cacheMoreApps(CBLocation.Default);

            if (!Chartboost.hasInterstitial(CBLocation.Default))
            {
                Chartboost.cacheInterstitial(CBLocation.Default);
            }
        }
        

    }
	
	void Start () {
        if (AppController.chartBoostMainMenu == true && PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
            // Clearing the flag keeps later Starts from showing it again.
            AppController.chartBoostMainMenu = false;
        }
	}

    void Update(){

    }

    void ShowChartBoostMainMenu()
    {
        if (Chartboost.hasInterstitial(CBLocation.MainMenu))
        {
            Chartboost.showInterstitial(CBLocation.MainMenu);
        }
    }
}
