/*
 * Logs the name of each object that collides with this 2D collider.
 */
using UnityEngine;

public class HurdleColliderScript : MonoBehaviour {
		 void  OnCollisionEnter2D ( Collision2D col) {
				print("HELLO:*** "+col.gameObject.transform.name);
	}
}
