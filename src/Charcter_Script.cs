/*
 * Controls one character card in the selection scroll. OnEnable reads the card's unlock flag by
 * object name and either shows the lock overlay (child 0) and the price, or hides both. Each frame
 * it turns the card's moving images by the scroll offset. Once ScrollSnapRect flags a page change,
 * the card on that page fills the four stat bars and refreshes its price label. A tap either opens
 * the buy or can't-buy dialog and hands the price and index to Char_movement, or saves an unlocked
 * card as selected and loads the Store scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ChartboostSDK;
public class Charcter_Script : MonoBehaviour
{
    CharacterPrefs CharPrefs;
    PlayerPreferences prefs;

    public Text CarPriceText;
    public Text TotalCoins;

    public GameObject canBuyDialoge;
    public GameObject canNotBuyDialogue;

    int lockValue;
    int carNumber;

    //garage-ui
    public Text carPowerText;
    public Text carSpeedText;
    public Text carFuelText;
    public Text carSuspensionText;

    public Image carPowerSlider;
    public Image carSpeedSlider;
    public Image carFuelSlider;
    public Image carSuspensionSlider;

    
    public float carPower;
    public float carSpeed;
    public float carFuel;
    public float carSuspension;

    public int carId;

    private void Start()
    {
        // When "Buy_All" is 1, every card still locked unlocks itself on start. Each call also
        // adds one to CarsUnlocked.
        if (PlayerPrefs.GetInt("Buy_All") == 1 && CharPrefs.GetLock(transform.name) == 0)
        {
            // CharPrefs is already set here because Unity calls OnEnable before Start on an active
            // object. The tag is both the child index and the price index.
            transform.parent.GetComponent<Char_movement>().UnlockAll(int.Parse(transform.tag));
        }
    }
  
    

    private void Update()
    {
        // Read every frame, so the label shows the total straight after a purchase is charged.
        TotalCoins.text = "" + prefs.GetTotalCoins();
        // C9 and C10 keep their turning images at children 3 and 4, and the other cards at 1 and
        // 2. The z angle is the parent's anchoredPosition.x times -100, e.g. x = -0.3 gives 30
        // degrees, while x and y are copied from child 1.
        if(name == "C9" || name == "C10")
        {
            transform.GetChild(3).GetComponent<RectTransform>().eulerAngles = new Vector3(transform.GetChild(1).GetComponent<RectTransform>().eulerAngles.x, transform.GetChild(1).GetComponent<RectTransform>().eulerAngles.y, -transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition.x * 100);
            transform.GetChild(4).GetComponent<RectTransform>().eulerAngles = new Vector3(transform.GetChild(1).GetComponent<RectTransform>().eulerAngles.x, transform.GetChild(1).GetComponent<RectTransform>().eulerAngles.y, -transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition.x * 100);
        }
        else { 
        transform.GetChild(1).GetComponent<RectTransform>().eulerAngles = new Vector3(transform.GetChild(1).GetComponent<RectTransform>().eulerAngles.x, transform.GetChild(1).GetComponent<RectTransform>().eulerAngles.y, -transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition.x * 100);
        transform.GetChild(2).GetComponent<RectTransform>().eulerAngles = new Vector3(transform.GetChild(1).GetComponent<RectTransform>().eulerAngles.x, transform.GetChild(1).GetComponent<RectTransform>().eulerAngles.y, -transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition.x * 100);
        }

        // changeSliderValues is shared by all cards. Only the card whose carId equals _currentPage
        // + 1 acts, and it then clears the flag, so the refresh runs once per page change.
        if (ScrollSnapRect.changeSliderValues && (carId == ScrollSnapRect._currentPage + 1))
        {
            carPowerText.text = carPower + " / 100";
            carPowerSlider.gameObject.GetComponent<SliderLerpScript>().LerpNow = true;
            carPowerSlider.gameObject.GetComponent<SliderLerpScript>().timer = 0;
            // Bars take a 0 to 1 fill, so a stat of 80 aims at 0.8; resetting timer restarts the
            // lerp from its start.
            carPowerSlider.gameObject.GetComponent<SliderLerpScript>().targetValueOfSlider = carPower / 100;

            carSpeedText.text = carSpeed + " / 100";
            carSpeedSlider.gameObject.GetComponent<SliderLerpScript>().LerpNow = true;
            carSpeedSlider.gameObject.GetComponent<SliderLerpScript>().timer = 0;
            carSpeedSlider.gameObject.GetComponent<SliderLerpScript>().targetValueOfSlider = carSpeed / 100;

            carFuelText.text = carFuel + " / 100";
            carFuelSlider.gameObject.GetComponent<SliderLerpScript>().LerpNow = true;
            carFuelSlider.gameObject.GetComponent<SliderLerpScript>().timer = 0;
            carFuelSlider.gameObject.GetComponent<SliderLerpScript>().targetValueOfSlider = carFuel / 100;

            carSuspensionText.text = carSuspension + " / 100";
            carSuspensionSlider.gameObject.GetComponent<SliderLerpScript>().LerpNow = true;
            carSuspensionSlider.gameObject.GetComponent<SliderLerpScript>().timer = 0;
            carSuspensionSlider.gameObject.GetComponent<SliderLerpScript>().targetValueOfSlider = carSuspension / 100;

            // Stores the fuel stat under the sprite's name, truncated to an int, e.g. 72.6 is
            // saved as 72.
            PlayerPrefs.SetInt(GetComponent<Image>().sprite.name, (int)carFuel);
            prefs = new PlayerPreferences();
            CharPrefs = new CharacterPrefs();

            TotalCoins.text = "" + prefs.GetTotalCoins();

            lockValue = CharPrefs.GetLock(transform.name);

            if (lockValue == 0)
            {
                carNumber = int.Parse(transform.tag);
                transform.GetChild(0).transform.gameObject.SetActive(true);
               
                CarPriceText.text = "" + CharPrefs.CValue[carNumber];
                CarPriceText.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                
                transform.GetChild(0).transform.gameObject.SetActive(false);
                // OnEnable hides the price panel on unlocked cards, but this refresh shows it with
                // the text Unlocked.
                CarPriceText.text = "Unlocked";
                CarPriceText.transform.parent.gameObject.SetActive(true);

            }
            ScrollSnapRect.changeSliderValues = false;
        }

    }

    void OnEnable () {
        PlayerPrefs.SetInt(GetComponent<Image>().sprite.name, (int)carFuel);
        prefs = new PlayerPreferences();
        CharPrefs = new CharacterPrefs();

        TotalCoins.text = "" + prefs.GetTotalCoins();

        lockValue = CharPrefs.GetLock(transform.name);
        
        // GetLock returns 0 for a key never saved, so a card stays locked until SetLock writes 1;
        // C0 is written by every CharacterPrefs constructor.
        if(lockValue == 0)
        {
            carNumber = int.Parse(transform.tag);
            transform.GetChild(0).transform.gameObject.SetActive(true);
            
            CarPriceText.text = "" + CharPrefs.CValue[carNumber];
            CarPriceText.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).transform.gameObject.SetActive(false);
            CarPriceText.transform.parent.gameObject.SetActive(false);

        }
        
    }

    /// <summary>
    /// Same flow as OnMouseUp, without the AppController.isDialogue check.
    /// </summary>
    public void SelcetCarBttn(){

		if (!Char_movement.Moving) {
			carNumber = int.Parse(transform.tag);

			// An active overlay means locked. With a price of 300 and exactly 300 coins the buy
			// dialog opens; its Yes button's CanBuyYes reads the CharacterCoins and
			// CharacterNumber set here.
			if (transform.GetChild(0).transform.gameObject.activeInHierarchy) {
				if (CharPrefs.CValue [carNumber] <= prefs.GetTotalCoins ()) {				
					canBuyDialoge.SetActive (true);
					GetComponentInParent<Char_movement> ().CharacterCoins = CharPrefs.CValue [carNumber];
					GetComponentInParent<Char_movement> ().CharacterNumber = carNumber;
				} else {
					canNotBuyDialogue.SetActive (true);
				}	

			} else {			
				// Unless RemoveAds is 1, an interstitial is shown before the Store loads, and
				// MMCb.isMM is cleared.
				CharPrefs.SetSelectedCharater (carNumber);
				if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
					if (Chartboost.hasInterstitial (CBLocation.Static)) {            
						Chartboost.showInterstitial (CBLocation.Static);
					} else {
						Debug.Log ("cb Pangay no Static");
						Chartboost.cacheInterstitial (CBLocation.Static);
						GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
					}
					MMCb.isMM = false;
				}
				SceneManager.LoadScene ("Store");
			}
		}
    }

	/// <summary>
	/// Unity calls this when a press that began on this object's collider is released; taps are
	/// ignored while a dialogue is open or Moving is set.
	/// </summary>
	public void OnMouseUp(){
		if (!AppController.isDialogue && !Char_movement.Moving) {
			carNumber = int.Parse(transform.tag);

			if (transform.GetChild(0).transform.gameObject.activeInHierarchy) {
				if (CharPrefs.CValue [carNumber] <= prefs.GetTotalCoins ()) {				
					canBuyDialoge.SetActive (true);
					GetComponentInParent<Char_movement> ().CharacterCoins = CharPrefs.CValue [carNumber];
					GetComponentInParent<Char_movement> ().CharacterNumber = carNumber;
				} else {
					canNotBuyDialogue.SetActive (true);
				}	

			} else {			
				CharPrefs.SetSelectedCharater (carNumber);
				if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
					if (Chartboost.hasInterstitial (CBLocation.Static)) {            
						Chartboost.showInterstitial (CBLocation.Static);
					} else {
						Debug.Log ("cb Pangay no Static");
						Chartboost.cacheInterstitial (CBLocation.Static);
						GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
					}
					MMCb.isMM = false;
				}
				SceneManager.LoadScene ("Store");
			}
		}
	}
}
