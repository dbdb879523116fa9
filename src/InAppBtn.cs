/*
 * Connects the game to the OpenIAB billing plugin for Google Play and turns purchase results into
 * saved player preferences. Start maps each product ID and starts the plugin, which then answers
 * through the static events that OnEnable subscribes to. Once billing is reported as supported,
 * PurchaseCall can start a purchase. purchaseSucceededEvent then grants coins, ad removal or
 * premium flags and consumes the consumable products. Inventory results restore ownership of pro
 * and premium and consume any coin packs still held. Other scripts see the results through
 * PlayerPrefs keys and the static flags.
 */
using UnityEngine;
using System.Collections.Generic;
using OnePF;


public class InAppBtn : MonoBehaviour
{
	#region Consts

	// SKUs for the products, For Google Play, must match what you entered
	public static bool PurchaseDone;
	/// <summary>
	/// Set to true whenever coins, premium or pro are granted; nothing in this class sets it back
	/// to false.
	/// </summary>
	public static bool coinPurchased;
	private const string SKU = "sku";
	public const string SKU_BUY_CHAR = "buy_char";
	public const string SKU_100_COINS = "buy_100_coins_1";
    public const string SKU_150_COINS = "buy_150_coins_2";
	public const string SKU_200_COINS = "buy_200_coins_3";
	public const string SKU_250_COINS = "buy_250_coins_4";
	public const string SKU_PREMIUM_PACK = "premium_pack";
	public const string SKU_BUY_PRO = "buy_pro";

	#endregion

	#region Fields

	/// <summary>
	/// True only after billingSupportedEvent and until billingNotSupportedEvent; PurchaseCall
	/// checks it.
	/// </summary>
	private bool _isInitialized;
	private Inventory _inventory;
	private string _label = string.Empty;

	#endregion

	#region Events

	/// <summary>
	/// Subscribing on enable and unsubscribing on disable stops the static plugin events from
	/// reaching this component while it is inactive or destroyed.
	/// </summary>
	private void OnEnable()
	{
		// Listen to all events for illustration purposes
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

    #endregion

	#region Disable

	private void OnDisable()
	{
		// Remove all event handlers
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	#endregion

	#region Init

	private void Awake()
	{
		
		
		// Keeps the billing object alive across scene loads, so its subscriptions and
		// _isInitialized survive. Buttons find it through the object name OpenIAB.
		DontDestroyOnLoad (this.gameObject);
	}

	private void Start()
	{
		// Each product ID maps to the identical ID in the Google store; SKU_BUY_CHAR gets no
		// mapping here.
		OpenIAB.mapSku(SKU_100_COINS, OpenIAB_Android.STORE_GOOGLE, SKU_100_COINS);
		OpenIAB.mapSku(SKU_150_COINS, OpenIAB_Android.STORE_GOOGLE, SKU_150_COINS);
		OpenIAB.mapSku(SKU_200_COINS, OpenIAB_Android.STORE_GOOGLE, SKU_200_COINS);
        OpenIAB.mapSku(SKU_250_COINS, OpenIAB_Android.STORE_GOOGLE, SKU_250_COINS);
		OpenIAB.mapSku(SKU_PREMIUM_PACK, OpenIAB_Android.STORE_GOOGLE, SKU_PREMIUM_PACK);
        OpenIAB.mapSku(SKU_BUY_PRO, OpenIAB_Android.STORE_GOOGLE, SKU_BUY_PRO);

        string KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
      Options options = new Options
		{
            checkInventory = false,
            verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING,
      		prefferedStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE }, // The preffered store
            availableStoreNames = new[] {OpenIAB_Android.STORE_GOOGLE}, // The sample supports only Google Play in this example so you must specify only it.
            storeKeys = new Dictionary<string, string> { 	{ OpenIAB_Android.STORE_GOOGLE, KEY }},
        };
	options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;

		// Transmit options and start the service
		OpenIAB.init(options);
    }
	#endregion

	#region Purchase

	/// <summary>
	/// Does nothing until billing has been reported as supported, so taps before then are silently
	/// ignored. The developer payload is empty.
	/// </summary>
	public void PurchaseCall(string productType)
	{
		Debug.Log ("cb pangay Hi I Am in");
		if (_isInitialized)
		{
			Debug.Log ("cb pangay Hi");
			OpenIAB.purchaseProduct(productType, string.Empty);
		}
	}
    #endregion

	#region Events handlers

	private void billingSupportedEvent()
	{
		_isInitialized = true;
		Debug.Log("billingSupportedEvent");
		// Billing is ready, so the inventory is queried with the character product. The answer
		// arrives in queryInventorySucceededEvent or queryInventoryFailedEvent.
		OpenIAB.queryInventory(new[] {SKU_BUY_CHAR});

         }

	private void billingNotSupportedEvent(string error)
	{
		_isInitialized = false;
		Debug.Log("billingNotSupportedEvent: " + error);
	}

	private void queryInventorySucceededEvent(Inventory inventory)
	{
		Debug.Log("queryInventorySucceededEvent: " + inventory);
		if ( inventory != null ) 
		{
			_label = inventory.ToString();
			_inventory = inventory;


			Purchase purchase = inventory.GetPurchase (SKU_BUY_PRO);
			bool isPurchased = (purchase != null);
			Debug.Log("User " + (isPurchased ? "HAS" : "HAS NOT") + " purchased pro");
			// Owning pro saves RemoveAds and hides the banner. A GameObject named AdMob carrying
			// that component must exist, or Find returns null and the call throws.
			if (isPurchased) {
				
				PlayerPrefs.SetInt ("RemoveAds", 1);
				PlayerPrefs.Save ();
				GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().HideAd ();
			}

          



			// A coin pack still owned at this point was never consumed, and consuming it lets it
			// be bought again. The four coin packs are checked independently of one another.
			Purchase purchase250CC = inventory.GetPurchase(SKU_250_COINS);
            if(purchase250CC != null)
			{
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_250_COINS));

			}

			Purchase purchaseCC = inventory.GetPurchase(SKU_100_COINS);
            if(purchaseCC != null)
			{
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_100_COINS));

			}

			Purchase purchaseCCThree = inventory.GetPurchase(SKU_150_COINS);
            if(purchaseCCThree != null)
			{
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_150_COINS));

			}

			Purchase purchaseCCT = inventory.GetPurchase(SKU_200_COINS);
            if(purchaseCCT != null)
			{
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_200_COINS));

			}

			Purchase premium = inventory.GetPurchase(SKU_PREMIUM_PACK);
			bool isids = (premium != null);
			Debug.Log("User " + (isPurchased ? "HAS" : "HAS NOT") + " purchased pro");
			// Premium implies both ad removal and Buy_All.
			if (isids) {

				PlayerPrefs.SetInt ("RemoveAds", 1);
				PlayerPrefs.Save ();
				GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().HideAd ();

				PlayerPrefs.SetInt ("Buy_All", 1);
				PlayerPrefs.Save ();

                coinPurchased = true;


			}


		}
        

		
	}

	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		_label = error;
	}

	private void purchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);
		_label = "PURCHASED:" + purchase.ToString ();

		// Branches on the product ID that the plugin reports as bought.
		switch(purchase.Sku)
		{

		case SKU_BUY_CHAR:
			PurchaseDone = true;



			OpenIAB.consumeProduct (purchase);
			break;

        case SKU_250_COINS:

            // Adds the amount that InAppPurchased.Clicked stored in AppController.inAppCoinsAdded
            // before buying, rather than a fixed amount per pack. With 120 saved coins and 500
            // pending, totalCoin becomes 620; a missing totalCoin reads as 0.
            PlayerPrefs.SetInt("totalCoin",(PlayerPrefs.GetInt("totalCoin")+AppController.inAppCoinsAdded));
			PlayerPrefs.Save ();
			// The coins are saved before the pack is consumed, and consuming it lets the same pack
			// be bought again.
			OpenIAB.consumeProduct (purchase);
            coinPurchased = true;
			Debug.Log("Coins given"+PlayerPrefs.GetInt("totalCoin"));

			break;

		case SKU_200_COINS:

			PlayerPrefs.SetInt("totalCoin",(PlayerPrefs.GetInt("totalCoin")+AppController.inAppCoinsAdded));
			PlayerPrefs.Save ();
			OpenIAB.consumeProduct (purchase);
            coinPurchased = true;
			Debug.Log("Coins given"+PlayerPrefs.GetInt("totalCoin"));

			break;

		case SKU_150_COINS:

			PlayerPrefs.SetInt("totalCoin",(PlayerPrefs.GetInt("totalCoin")+AppController.inAppCoinsAdded));
			PlayerPrefs.Save ();
			OpenIAB.consumeProduct (purchase);
            coinPurchased = true;
			Debug.Log("Coins given"+PlayerPrefs.GetInt("totalCoin"));

			break;


		// Premium is not consumed, so it stays owned and the inventory handler can restore its
		// flags.
		case SKU_PREMIUM_PACK:
          
			PlayerPrefs.SetInt ("RemoveAds", 1);

			PlayerPrefs.SetInt ("Buy_All", 1);

			PlayerPrefs.Save ();

            coinPurchased = true;

			break;
		
        
          case SKU_BUY_PRO:
            PlayerPrefs.SetInt ("RemoveAds", 1);
            PlayerPrefs.Save ();
            GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().HideAd ();
            coinPurchased = true;
          break;



		// SKU_100_COINS has no case and lands here, as does any other unlisted ID.
		default:
			Debug.LogWarning("Unknown SKU: " + purchase.Sku);
			break;


		}

	}

	/// <summary>
	/// errorCode is ignored; only the message is logged and kept in _label.
	/// </summary>
	private void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);
		_label = "Purchase Failed: " + errorMessage;
	}

	private void consumePurchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		_label = "CONSUMED: " + purchase.ToString();
	}

	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
		_label = "Consume Failed: " + error;
	}

	#endregion
}
