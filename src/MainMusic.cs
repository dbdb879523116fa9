/*
 * Keeps one music object alive across scenes. The first copy persists and sets isPlaying, and
 * later copies destroy themselves.
 */
using UnityEngine;

public class MainMusic : MonoBehaviour {
	private AudioSource audio;

	public static bool MusicOn = true; 

	public static bool isPlaying = false;
	void Awake(){

		if (isPlaying) {

			Destroy (this.gameObject);
		}

		if(GameObject.FindGameObjectsWithTag("MainMusic").Length<2 ){
			DontDestroyOnLoad(this.gameObject);
			isPlaying = true;
		}

		audio = this.transform.gameObject.GetComponent<AudioSource>();
	}

	}
