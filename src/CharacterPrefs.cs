/*
 * Thin wrapper over PlayerPrefs for the selected character, per-character unlock flags (1
 * unlocked, 0 or unset locked) and an unlock counter. Each new instance marks C0 unlocked, so the
 * first character is always available.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterPrefs : MonoBehaviour {

	string selectedChar = "selectedChar";

	string C0 = "C0";
	string C1 = "C1";
	string C2 = "C2";
	string C3 = "C3";
	string C4 = "C4";
	string C5 = "C5";
	string C6 = "C6";
	string C7 = "C7";
	string C8 = "C8";
	string C9 = "C9";
	string C10 = "C10";
	string C11 = "C11";
	string C12 = "C12";

	/// <summary>
	/// Price by card tag: tag 3 costs 300.
	/// </summary>
	public int[] CValue = new int[] {0,100,200,300,400,500,600,700,800,900,1000,1100,1200};

	// Use this for initialization
	public CharacterPrefs () {

		SetLock (C0);
        
    }
	
	
	public void SetSelectedCharater(int i){

		PlayerPrefs.SetInt(selectedChar, i);    
	}

	public int GetSelectedCharacter(){

		return PlayerPrefs.GetInt(selectedChar);
	}

	public void SetLock(string C){
		
                PlayerPrefs.SetInt(C, 1);

	}

	public int GetLock(string C){

		return PlayerPrefs.GetInt(C);
	}

	public void SetUnlockedCarsCounter(){

		// Read, add one, write back; the first call stores 1.
		PlayerPrefs.SetInt("CarsUnlocked", PlayerPrefs.GetInt("CarsUnlocked") + 1);
	}

	public int GetUnlockedCarsCounter(){

		return PlayerPrefs.GetInt("CarsUnlocked");
	}
}
