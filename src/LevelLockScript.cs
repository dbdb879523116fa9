/*
 * Shows or hides a level's lock image from an unlock flag stored under this GameObject's name. It
 * also lets the player spend coins to set that flag. Awake sets the flag when "Buy_All" is 1,
 * before Start reads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockScript : MonoBehaviour
{
    public Image lockImage;
    CharacterPrefs prefs;
    PlayerPreferences playerPrefrences;
    public int priceOfLevel;
    public Text priceText;

    public GameObject CantUnlockDialogue;
    public GameObject confetties;

    void Awake()
    {
        playerPrefrences = new PlayerPreferences();
        prefs = new CharacterPrefs();
        if (PlayerPrefs.GetInt("Buy_All") == 1)
        {
            prefs.SetLock(gameObject.name);
            lockImage.gameObject.SetActive(false);
        }
    }

    void Start()
    {
        priceText.text = priceOfLevel.ToString();
        // A stored value of 0 means locked, and any other value means unlocked.
        if (prefs.GetLock(gameObject.name) == 0)
        {
            lockImage.gameObject.SetActive(true);
        }
        else
        {
            lockImage.gameObject.SetActive(false);
        }
    }

    public void UnlockLevel()
    {
        // The price is inclusive, so with 50 coins and a price of 50 the unlock goes through and
        // leaves 0.
        if (playerPrefrences.GetTotalCoins() >= priceOfLevel)
        {
            prefs.SetLock(gameObject.name);
            lockImage.gameObject.SetActive(false);
            // Coins are deducted straight from the "totalCoin" key.
            PlayerPrefs.SetInt("totalCoin", PlayerPrefs.GetInt("totalCoin") - priceOfLevel);
            confetties.SetActive(true);
            // Invoke calls CloseConfetties by name after 3 seconds, so renaming that method breaks
            // the call.
            Invoke("CloseConfetties", 3f);

        }
        else
        {
            CantUnlockDialogue.SetActive(true);
        }
    }

    public void CloseConfetties()
    {
        confetties.SetActive(false);
    }
}
