using UnityEngine;

/// <summary>
/// The car: drives forward along x at maxSpeed, and refuels at the fuel pickups it meets.
/// </summary>
public class SimpleControlVehicle : MonoBehaviour {

	public float maxSpeed = 5f;

	void Update () {
		transform.position = transform.position + new Vector3 (maxSpeed * Time.deltaTime, 0, 0);
	}

	void OnTriggerEnter2D (Collider2D col) {
		// SpawnFuel1 puts each pickup under the FuelSystemScript's object.
		if (col.transform.tag == "fuel") {
			col.transform.parent.GetComponent<FuelSystemScript> ().Refuel ();
		}
	}
}
