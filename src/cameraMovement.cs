using UnityEngine;

/// <summary>
/// The run, on the level's main camera: starts the clock and the fuel, and ends the run in the
/// GameOver scene. CameraControl on the same camera follows the car.
/// </summary>
public class cameraMovement : MonoBehaviour {

	public Transform carPosition;
	public FuelSystemScript fuelSystem;

	PlayerPreferences prefs;
	float startX;

	void Start () {
		prefs = new PlayerPreferences ();
		prefs.ResetGamePrefs ();
		prefs.SetStartTime (Time.time);
		startX = carPosition.position.x;
		AppController.gamePlayScene = Application.loadedLevelName;
		fuelSystem.StartFuel ();
	}

	/// <summary>
	/// Saves the run for GameOverSceneController, which folds it into the records.
	/// </summary>
	public void GameOver () {
		prefs.SetEndTime (Time.time);
		prefs.SetLastDistance (carPosition.position.x - startX);
		prefs.SetGameOver ();
		prefs.SetGamePlayed ();
		Application.LoadLevel ("GameOver");
	}
}
