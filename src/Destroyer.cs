/*
 * Attached to several colliders. A car-tagged body touching one tagged hurdle or Line, or named
 * BottomCollider, ends the run, and the trigger handler clears passing hurdles, coins and fuel.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

    public GameObject hurdleManager;

    void Start()
    {
		// Seeds three hurdles when a manager is assigned.
		if (hurdleManager != null) {
			hurdleManager.GetComponent<HurdleManager> ().SpawnHurdle ();
			hurdleManager.GetComponent<HurdleManager> ().SpawnHurdle ();
			hurdleManager.GetComponent<HurdleManager> ().SpawnHurdle ();
		}
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.transform.tag == "car" && col.gameObject.transform.tag != "Wheel")
        {
            if (transform.gameObject.transform.tag == "hurdle")
            {
                Camera.main.GetComponent<cameraMovement>().GameOver();
            }
            if (transform.gameObject.transform.name == "BottomCollider")
            {
                Camera.main.GetComponent<cameraMovement>().GameOver();
            }
            if (transform.gameObject.transform.tag == "Line")
            {
                Camera.main.GetComponent<cameraMovement>().GameOver();
            }
        }
    }

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.transform.tag == "hurdle" && transform.tag != "car")
        {
			// A hurdle passing any trigger not tagged car is replaced before it is destroyed, so a
			// new hurdle is spawned each time one leaves.
			col.gameObject.transform.root.gameObject.GetComponent<HurdleManager>().SpawnHurdle();
            Destroy(col.transform.gameObject);
		}

		if (col.gameObject.transform.tag == "coin")
		{
			// Coins are destroyed together with their parent.
			Destroy(col.transform.parent.gameObject);
		}

		if (col.gameObject.transform.tag == "fuel" && transform.tag != "hurdle")
		{
			Destroy(col.gameObject);
		}
	}

}
