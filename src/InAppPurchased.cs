/*
 * A store button helper. Every frame it hides or disables itself once ad removal or the full
 * unlock is saved. On click it asks the persistent InAppBtn to buy the product chosen by
 * inappNumber.
 */
using UnityEngine;

public class InAppPurchased : MonoBehaviour {

	public int inappNumber;
	public int coins;

	public bool noAds;
	public bool storeNoads;
	public bool isbuyAll;

	/// <summary>
	/// The three flags choose the reaction. noAds deactivates the whole object when RemoveAds or
	/// Buy_All is 1, storeNoads only disables its Button, and isbuyAll disables the Button for
	/// Buy_All alone.
	/// </summary>
	void Update () {

		//NormalMenu GameObject
		if(noAds){
			if(PlayerPrefs.GetInt("RemoveAds") == 1 || PlayerPrefs.GetInt("Buy_All") == 1){
				gameObject.SetActive (false);
			}
		}
		//StoreMenu GameObject
		if(storeNoads){
			if(PlayerPrefs.GetInt("RemoveAds") == 1|| PlayerPrefs.GetInt("Buy_All") == 1){
				gameObject.GetComponent<UnityEngine.UI.Button> ().interactable = false;
			}
		}
		if(PlayerPrefs.GetInt("Buy_All") == 1 && isbuyAll){
			gameObject.GetComponent<UnityEngine.UI.Button> ().interactable = false;
		}
	}

	public void Clicked(){

		// 0 buys 200 coins, 1 buys 250, 2 buys 150, 3 buys premium and 4 buys pro; any other value
		// does nothing. The coin amount is stored first because purchaseSucceededEvent reads it on
		// success. An object named OpenIAB holding an InAppBtn must exist.
		switch (inappNumber) {

		case 0:{
			AppController.inAppCoinsAdded = coins;
			GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_200_COINS);
			break;
		}


		case 1:{
			AppController.inAppCoinsAdded = coins;
			GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_250_COINS);
			break;}

		case 2:
			{
				AppController.inAppCoinsAdded = coins;
				GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_150_COINS);
				break;

			}
			
		case 3:{
			GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_PREMIUM_PACK);
			break;}

        case 4:{
                AppController.inAppCoinsAdded = coins;
                GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_BUY_PRO);
                break;
            }


		}
	}

}
