/*
 * Places hurdles and coins along the x axis. SpawnHurdle puts a random Hurdle prefab at offset,
 * advances offset by 20 and then spawns a coin, and Start shows the last coin count.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;

public class HurdleManager : MonoBehaviour {


    public Text coinText;
	public int offset;
	public GameObject coin;
	public GameObject[] Hurdle;
	public Transform cameraTransform;

	private PlayerPreferences prefs;

	// Use this for initialization
	void Start () {

			prefs = new PlayerPreferences();
	

        									showCoinText();

		

	}
	

	public void SpawnHurdle()
	{
		int r=Random.Range(0,Hurdle.Length);
		var h = Instantiate(Hurdle[r]);
		h.transform.position = new Vector2(offset ,h.transform.localPosition.y  );
		h.transform.parent = gameObject.transform;
		offset = offset+20;
		SpawnCoin();
	}
	public void SpawnCoin()
	{
		var h = Instantiate(coin);
		// With offset 60, the coin sits 60 + 30 = 90 ahead of the camera, and y is an integer from
		// -2 to 1.
		h.transform.position = new Vector2(cameraTransform.position.x+offset+(offset/2),Random.Range(-2,2));
		h.transform.parent = gameObject.transform;

	}



		public void showCoinText()
		{
				coinText.text = string.Empty + prefs.GetLastCoins();
		}
}
