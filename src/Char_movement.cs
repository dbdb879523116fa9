/*
 * Drives the character selection screen whose children are the character cards: it shows the coin
 * total, hides both purchase dialogs on start, and finishes the buys that Charcter_Script starts.
 * A card tap stores its price and index in CharacterCoins and CharacterNumber; CanBuyYes charges
 * for and unlocks that card, and CanBuyNo clears both values. BuyAll starts an in-app purchase,
 * and Update picks up its completion through InAppBtn.PurchaseDone.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class Char_movement : MonoBehaviour {
	public Text TotalCoins;

	PlayerPreferences prefs;
	public int VideoReward = 1000;
	public int offset = 15;
	public int objLength = 5;
	public float speedFac = 2f;

	public GameObject CAN_BUY;
	public GameObject CAN_NOT_BUY;
	public GameObject playBtn;

	public int CharacterCoins;  
	public int CharacterNumber;  
	float targetValue;
	public float speed;   
	public AudioClip click;
	public static bool timelimit = false;
	/// <summary>
	/// Static so each card's Charcter_Script can read it; cards ignore taps while it is true.
	/// </summary>
	public static bool Moving = false;


	private void PlayClick()
	{
		if (MainMusic.MusicOn)
		{
			GetComponent<AudioSource> ().clip = click;
			GetComponent<AudioSource> ().Play ();
		}
	}

	public GameObject confetties;

	// Use this for initialization
	void Start () {
		
		prefs = new PlayerPreferences();
		// A value of 1 means the buy-all purchase went through, so the object tagged Finish is
		// hidden.
		if(prefs.GetBuyBtn() == 1){

			GameObject.FindGameObjectWithTag ("Finish").SetActive (false);
		}

		CAN_BUY.SetActive (false);
		CAN_NOT_BUY.SetActive (false);
		TotalCoins.text = "" + prefs.GetTotalCoins();

		CharacterPrefs Cpref = new CharacterPrefs ();
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape))
        {
			
		}

		// Runs once per completed purchase. It unlocks keys C0 to C(objLength-1) and hides the
		// lock overlay at child 0 of each of those cards, so with objLength 5 that covers C0 to C4
		// and children 0 to 4, then it clears the flag.
		if(InAppBtn.PurchaseDone)
		{
			for(int i=0; i<objLength; i++)
			{
				CharacterPrefs Cpref = new CharacterPrefs ();
				Cpref.SetLock ("C" + i);
				transform.GetChild (i).transform.GetChild (0).transform.gameObject.SetActive (false);
			}
			prefs.SetBuyBtn();
			if(prefs.GetBuyBtn() == 1){

				GameObject.FindGameObjectWithTag ("Finish").SetActive (false);
			}
			InAppBtn.PurchaseDone = false;
		}

    }

    public void PlayButton() {
		
		PlayClick ();
		CharacterPrefs Cpref = new CharacterPrefs ();
		Application.LoadLevel("Store");
    }

	public void Quit(){
		PlayClick ();

		if (PlayerPrefs.GetString ("Level") == "MainMenu") {
			Application.LoadLevel (PlayerPrefs.GetString ("Level"));
		} else {
			PlayButton();
		}
	}

	public void BackBtn(){
		
		PlayClick ();
		Application.LoadLevel (PlayerPrefs.GetString ("Level"));
	}
		
	public void CanBuyYes(int carTag){
		PlayClick ();

		PlayerPreferences prefsLocal = new PlayerPreferences();
		CharacterPrefs Cpref = new CharacterPrefs ();

		// CharacterCoins holds the price the tapped card wrote before opening this dialog, e.g.
		// 300 for tag 3. The child at index carTag must be the card whose tag is carTag.
		prefsLocal.SetCoinUse(CharacterCoins);
		Cpref.SetUnlockedCarsCounter ();
		CharacterNumber = carTag;
		Cpref.SetLock ("C" + CharacterNumber);
		transform.GetChild (CharacterNumber).transform.GetChild (0).transform.gameObject.SetActive (false);
		CharacterCoins = 0;
		CharacterNumber = 0;

		TotalCoins.text = "" + prefsLocal.GetTotalCoins();
		CAN_BUY.SetActive (false);

		confetties.SetActive (true);
		// The method name is passed as a string, so renaming DisAppearConfetties stops the
		// confetti from hiding after 3 s.
		Invoke ("DisAppearConfetties", 3f);
	}

	public void UnlockAll(int carTag){
		PlayClick ();

		PlayerPreferences prefsLocal = new PlayerPreferences();
		CharacterPrefs Cpref = new CharacterPrefs ();

		Cpref.SetUnlockedCarsCounter ();
		CharacterNumber = carTag;
		Cpref.SetLock ("C" + CharacterNumber);
		transform.GetChild (CharacterNumber).transform.GetChild (0).transform.gameObject.SetActive (false);
		CharacterCoins = 0;
		CharacterNumber = 0;

		TotalCoins.text = "" + prefsLocal.GetTotalCoins();
		CAN_BUY.SetActive (false);

	}

	public void DisAppearConfetties(){
		confetties.SetActive (false);
	}

	public void CanBuyNo(){
		
		PlayClick ();
		CharacterCoins = 0;	
		CharacterNumber = 0;
		CAN_BUY.SetActive (false);
	}

	public void CanNotBuyYes(){

		PlayClick ();
		CAN_NOT_BUY.SetActive(false);
		TotalCoins.text = "" + prefs.GetTotalCoins();
	}

	public void CanNotBuyNo(){

		PlayClick ();
		CAN_NOT_BUY.SetActive(false);
	}

	public void MainMenuBtn(){

		// Unless RemoveAds is 1, shows a cached Chartboost interstitial, or else requests one for
		// next time and shows the AdMob interstitial instead.
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			if (Chartboost.hasInterstitial (CBLocation.Static)) {
				Chartboost.showInterstitial (CBLocation.Static);
			} else {
				Debug.Log ("cb Pangay mainmenu failover no Static");
				Chartboost.cacheInterstitial(CBLocation.Static);
				GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			}
		}
		Application.LoadLevel ("MainMenu 1");
	}
		
	public void BuyAll() {
		PlayClick ();
		GameObject.Find("OpenIAB").GetComponent<InAppBtn> ().PurchaseCall("buy_char");
	}
		
}
