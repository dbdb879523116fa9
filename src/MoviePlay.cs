/*
 * Waits five seconds and plays the movie at path full screen, with hidden controls on a black
 * background. It then loads MainMenu after a frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MoviePlay : MonoBehaviour {


	public string path;

	void Start () {

		StartCoroutine (PlayMovie ());
	}

	IEnumerator PlayMovie(){
		yield return new WaitForSeconds (5f);
		Handheld.PlayFullScreenMovie (path, Color.black, FullScreenMovieControlMode.Hidden);
		yield return new WaitForEndOfFrame ();

		SceneManager.LoadScene ("MainMenu");
	}

}
