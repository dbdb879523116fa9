/*
 * Runs the main menu. Button handlers open panels, load the stats and store scenes, show
 * achievements and quit. Escape goes through QuitBtn unless AppController.isDialogue is set. Until
 * the player agrees to rate, the rating prompt is shown in place of the quit prompt.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour {



	public AudioClip click;
    public GameObject QuitPanel;
	public GameObject RateUsPanel;
	public string gameid;
	public Transform scrollerTransform;
	public GameObject settingPanel;
	public GameObject achievementDialogue;
	public GameObject storeInApp;
	public GameObject achievementBttn;
	public GameObject achievementUnlockedParticles;
	public Text achievementCounterText;

	public int totalScenes = 1;

	void Start () {
		
		// Resets the time scale and the dialogue flag in case the previous scene left the game
		// paused or a dialogue open.
		Time.timeScale = 1;
		AppController.isDialogue = false;
        QuitPanel.SetActive (false);
		RateUsPanel.SetActive (false);
		// Signs the player in, so achievements are reported and the dashboard opens.
		Social.localUser.Authenticate ((bool success) => {
		});

	}
	
	void Update () {
	
		if (Input.GetKeyUp(KeyCode.Escape)) {
			
			if(!AppController.isDialogue){
				QuitBtn ();
			}
			
		}
	}

		
	public void StatsBtn(){
		PlayClick ();
		// Saves the current scene name under Level before switching to STATS.
		PlayerPrefs.SetString ("Level", Application.loadedLevelName);
		Application.LoadLevel ("STATS");
	}
	public void StoreBtn(){
		PlayClick ();
		PlayerPrefs.SetString ("Level", Application.loadedLevelName);
		Application.LoadLevel ("STORE");
	}
	public void RateUsBtn(){
		PlayClick ();
		RateUsPanel.SetActive (true);

	}
	public void QuitBtn(){

		PlayClick();
		// Until isRated is 1, Escape toggles the rate panel rather than the quit panel.
		if (PlayerPrefs.GetInt ("isRated") != 1) {
		
			if (!RateUsPanel.activeInHierarchy) {
				RateUsPanel.SetActive (true);
			} else {
				RateUsPanel.SetActive (false);
			}
		} else {


			if (!QuitPanel.activeInHierarchy) {
				QuitPanel.SetActive (true);
			} else {
				QuitPanel.SetActive (false);
			}
		}
		
	}

	public void QuitYes(){
		PlayClick ();
		Application.Quit ();
	}
	public void QuitNo(){
		PlayClick ();
		QuitPanel.SetActive (false);
	}
	public void RateUsYes(){
		PlayClick ();
		// Saving isRated makes later Escape presses show the quit panel.
		PlayerPrefs.SetInt ("isRated", 1);
		Application.OpenURL ("market://details?id=" + gameid);
		RateUsPanel.SetActive (false);
	}
	/// <summary>
	/// Declining to rate closes the app.
	/// </summary>
	public void RateUsNo(){
        PlayClick();
        RateUsPanel.SetActive(false);
        Application.Quit ();


    }
	/// <summary>
	/// Needs an AudioSource on this object, and stays silent while MusicOn is false.
	/// </summary>
	void PlayClick(){
		if (MainMusic.MusicOn) {
			GetComponent<AudioSource> ().clip = click;
			GetComponent<AudioSource> ().Play ();
		}
	}
	public void SettingBttn(){
		achievementUnlockedParticles.SetActive (false);
		// The panel's local z holds its state: 0 opens it, 1 closes it, and any other value does
		// nothing.
		if(settingPanel.transform.localPosition.z == 0){
			settingPanel.GetComponent<Animator> ().SetTrigger ("Open");
		}
		if(settingPanel.transform.localPosition.z == 1){
			settingPanel.GetComponent<Animator> ().SetTrigger ("Close");

		}
	}
	public void Open_Achievements(){
		// Shows the saved unlock count out of 17; an unset count reads as 0.
		achievementCounterText.text = PlayerPrefs.GetInt ("Acheivement_Counter_Total")+" / 17";
		achievementDialogue.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("Open");
	}
	public void Close_Achievements(){
		achievementDialogue.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("Close");
	}
	public void OpenStore(){
		if(storeInApp.transform.localPosition.z == 0){
			AppController.isDialogue = true; 
			storeInApp.GetComponent<Animator> ().SetTrigger ("Open");
		}
	}
	public void CloseStore(){
		if(storeInApp.transform.localPosition.z == 1){
			AppController.isDialogue = false; 
			storeInApp.GetComponent<Animator> ().SetTrigger ("Close");

			// When Buy_All is saved, the current scene reloads after the store closes.
			if (PlayerPrefs.GetInt ("Buy_All") == 1) {
				Application.LoadLevel (Application.loadedLevel);
			}

		}
	}
	public void GetToDashBoard(){

		if (achievementUnlockedParticles.activeInHierarchy) {
			achievementUnlockedParticles.SetActive (false);
		}
		// Only a signed-in player gets this: the new-achievement counter resets, the platform UI
		// opens, and the button's first two child badges are hidden.
		if (Social.localUser.authenticated) {
			PlayerPrefs.SetInt ("Acheivement_Counter_New", 0);
			Social.ShowAchievementsUI ();
			if (achievementBttn.transform.GetChild (0).gameObject.activeInHierarchy) {
				achievementBttn.transform.GetChild (0).gameObject.SetActive (false);
			}
			if (achievementBttn.transform.GetChild (1).gameObject.activeInHierarchy) {
				achievementBttn.transform.GetChild (1).gameObject.SetActive (false);
			}
		}
	}

}
