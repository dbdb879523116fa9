/*
 * Shows the game-over screen. When PlayerPreferences flags a finished run, Start adds its coins,
 * distance and duration to the best and total values and clears the flag, then fills the stat
 * labels. OnEnable and the main-menu exits show an interstitial ad unless RemoveAds is set, trying
 * Chartboost first and falling back to AdMob. The button handlers play a click and change scene,
 * and the play-again and main-menu buttons reset game prefs first.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using ChartboostSDK;

public class GameOverSceneController : MonoBehaviour
{
	public AudioSource audio;
	private bool sound;
	
	private PlayerPreferences prefs;
	
	public Text GamePlayed;
	public Text TotalTime;
	public Text BestTime;
	public Text LastTime;
	
	public Text LastCoins;
	public Text BestCoins;
	public Text TotalCoins;
	
	public Text TotalDistance;
	public Text BestDistance;
	public Text LastDistance;
	
	private int coins;
	private float time;
	private float distance;
	
	public AudioClip click;
	
	void PlayClick()
	{
		if(MainMusic.MusicOn)
		{
			GetComponent<AudioSource>().clip = click;
			GetComponent<AudioSource>().Play();
		}
	}
	
	void OnEnable()
	{
        // Ads run only when RemoveAds reads 0, which includes the key being absent. If Chartboost
        // has no cached ad, one is requested for later and AdMob shows an ad now.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
            {
                Chartboost.showInterstitial(CBLocation.GameLoopEnd);
            }
            else
            {
                Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
                GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                Debug.Log("CB Pangay GameLoopEnd failover");

            }
        }
	}
	
	void Start()
	{
		Time.timeScale = 1;
		
		prefs = new PlayerPreferences();
		
		// The flag makes a finished run count once, and resetting it first stops a reload of this
		// scene from counting it again.
		if(prefs.GetGameOver() == 1)
		{
			prefs.ResetGameOver();
			
			
			coins = prefs.GetLastCoins();
			
			if(coins > prefs.GetBestCoins())
			{
				prefs.SetBestCoins(prefs.GetLastCoins());
				
			}
			prefs.SetTotalCoins(prefs.GetLastCoins());
			
			distance = prefs.GetLastDistance();
			if(distance > prefs.GetBestDistance())
			{
				prefs.SetBestDistance(prefs.GetLastDistance());
			}
			prefs.SetTotalDistance(prefs.GetLastDistance());
			
			// The run length in seconds comes from the stored start and end times, so 10 and 95.5
			// give 85.5.
			time = prefs.GetEndTime() - prefs.GetStartTime();
			
			prefs.SetLastTime(time);
			
			if(time > prefs.GetBestTime())
			{
				prefs.SetBestTime(prefs.GetLastTime());
			}
			prefs.SetTotalTime(prefs.GetLastTime());
			
		}

		GamePlayed.text = "Games Played : "+prefs.GetGamePlayed()+" Times";
		
		TotalTime.text = "Total Time : "+timeDisplay(prefs.GetTotalTime());
		BestTime.text = "Best Time : "+timeDisplay(prefs.GetBestTime());
		LastTime.text = "New Time : "+timeDisplay(prefs.GetLastTime());
		
		TotalCoins.text = "Total Coins : "+prefs.GetTotalCoins();
		BestCoins.text = "Best Coins : "+prefs.GetBestCoins();
		LastCoins.text = "New Coins : "+prefs.GetLastCoins();
		
		// Distances show two decimals, so 12.5 appears as 12.50.
		TotalDistance.text = "Total Distance : "+prefs.GetTotalDistance().ToString("F2");
		BestDistance.text = "Best Distance : "+prefs.GetBestDistance().ToString("F2");
		LastDistance.text = "New Distance : "+prefs.GetLastDistance().ToString("F2");
		
		
	}
	
	
	void Update()
	{
		// Escape, which is also the Android back button, acts like the main-menu button.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			MainMenu();
		}
	}
	public void Quit()
	{
		PlayClick();
	}
	
	public void QuitYes()
	{
		PlayClick();
        if(PlayerPrefs.GetInt("RemoveAds") != 1)
        {
		if(Chartboost.hasInterstitial(CBLocation.MainMenu))
		{
			Chartboost.showInterstitial(CBLocation.MainMenu);
		}
		else
		{
			Debug.Log("cb Pangay no MainMenu");
			Chartboost.cacheInterstitial(CBLocation.MainMenu);
			
			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
			
		MMCb.isMM = false;
            }
		Application.LoadLevel("MainMenu");
	}
	
	
	public void QuitNo()
	{
		PlayClick();
	}
	
	
	private string timeDisplay(float time)
	{
		PlayClick();
		// Hours, minutes and seconds each get two digits, so 3725 seconds gives 01 : 02 : 05, and
		// whole days are left out.
		TimeSpan timeToDecode = TimeSpan.FromSeconds(time);
		return string.Format("{0:D2} : {1:D2} : {2:D2}", timeToDecode.Hours,
		                     timeToDecode.Minutes,timeToDecode.Seconds);
	}

	public void PlayAgain()
	{
		PlayClick();
		// The per-run preferences are cleared before the gameplay scene named by
		// AppController.gamePlayScene loads.
		prefs.ResetGamePrefs();
		
			Application.LoadLevel(AppController.gamePlayScene);
		
	}

	public void MainMenu()
	{
		PlayClick();
		prefs.ResetGamePrefs();
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            if (Chartboost.hasInterstitial(CBLocation.MainMenu))
            {
                Chartboost.showInterstitial(CBLocation.MainMenu);
            }
            else
            {
                Debug.Log("cb Pangay no MainMenu");
                Chartboost.cacheInterstitial(CBLocation.MainMenu);

                GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
            }

            MMCb.isMM = false;
        }
            Application.LoadLevel("MainMenu");
		

	}
	public void Store()
	{
		PlayClick();
		// The current scene name is saved under Level before the store scene loads, while
		// Application.loadedLevelName still returns it.
		PlayerPrefs.SetString("Level",Application.loadedLevelName);
		Application.LoadLevel("STORE");

		

	}

	public void Stats()
	{
		PlayClick();
		PlayerPrefs.SetString("Level",Application.loadedLevelName);
		
		Application.LoadLevel("STATS");


	}
	public void RateUs()
	{
		PlayClick();
		// Only the RateUs flag is recorded; nothing else happens here.
		PlayerPrefs.SetInt("RateUs",1);
		
	}

}
