/*
 * Forces a 16:9 main camera aspect and keeps the screen awake.
 */
using UnityEngine;


public class MultiRez : MonoBehaviour {


	void OnEnable () {
	
		Camera.main.aspect = 16.0f/9.0f;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
	}
	

}
