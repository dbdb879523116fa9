/*
 * Coin pickup: when the car or a wheel touches it, it plays a sound, calls SetLastCoins, asks the
 * HurdleManager on its grandparent to show the coin text, and flies toward the top right of the
 * screen for 0.1 s before it is destroyed.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {

    float timer;
    bool isLerp;
    bool collected;
    float duration = 0.1f;
    private AudioSource audioSource;
    public AudioClip coinSound;

    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        isLerp = false;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Both the car body and its wheels collect coins, but a coin counts once.
        if ((col.transform.tag == "car" || col.transform.tag == "Wheel") && !collected)
        {
            collected = true;
            audioSource.PlayOneShot(coinSound);
            PlayerPreferences prefs = new PlayerPreferences();
            prefs.SetLastCoins();

			gameObject.transform.parent.transform.parent.gameObject.GetComponent<HurdleManager>().showCoinText();
            isLerp = true;
            Destroy(this.gameObject, duration);
        }
    }

    void Update()
    {
        if (isLerp)
        {
            if (timer < duration)
            {
                timer += Time.deltaTime;
                // Each frame slerps from a point nudged 0.1 right and down toward the camera
                // position plus (4.2, 3) at z 0; timer/duration reaches 1 after 0.1 s.
                transform.position = (Vector3.Slerp(new Vector3(transform.position.x + 0.1f, transform.position.y - 0.1f, transform.position.z), new Vector3(Camera.main.transform.position.x + 4.2f, Camera.main.transform.position.y + 3f, 0), timer / duration));
            }
            else
            {
                timer = 0;
                isLerp = false;
            }
        }
    }
}
