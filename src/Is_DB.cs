/*
 * Marks a dialogue as open while enabled, which blocks the menu's Escape handling.
 */
using UnityEngine;

public class Is_DB : MonoBehaviour {
	void OnEnable () {
		AppController.isDialogue = true;
	}
	
	void OnDisable () {
		AppController.isDialogue = false;
	}
}
