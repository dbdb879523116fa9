/*
 * Keeps a fixed pool of hurdle objects and moves them further along the x axis instead of creating
 * new ones. Start builds the pool from randomly chosen prefabs, then places every pooled hurdle
 * once. Later calls to spawnHurdle reuse the hurdle at currentHurdle, which after wrapping is the
 * one placed longest ago.
 */
using UnityEngine;
using UnityEngine.UI;


public class HurdleManager_RestlessBall : MonoBehaviour
{
       
	public Text coinText;
	public GameObject HurdleParent;
        public GameObject[] HurdlePrefab;
        public float hurdleMinY = -2.5f;
        public float hurdleMaxY = 3f;
	public int HurdlePoolSize = 5;
	private GameObject[] HurdlePool;
	private float hurdleFirstPos = 2f;
        public int spawnHurdlesInStart = 3;

	private float gap;
	private GameObject randomHurdle;
	/// <summary>
	/// Pooled hurdles wait here, away from the play area, until spawnHurdle first places them.
	/// </summary>
	private Vector3 hurdlePoolPosition = new Vector3(-30,-20);
	private int currentHurdle;
	private PlayerPreferences prefs;
	/// <summary>
	/// The x position for the next placed hurdle; it starts at 4 and only ever grows.
	/// </summary>
	private float spawnXpos = 4f;

	void Start()
	{
		prefs = new PlayerPreferences ();
		showCoinText ();
		HurdlePool = new GameObject[HurdlePoolSize];
		for (int i = 0; i < HurdlePoolSize; i++) {
                      
                        // The int overload of Random.Range excludes its upper bound, so any prefab
                        // index from 0 to Length-1 can be picked.
                        HurdlePool [i] = Instantiate (HurdlePrefab [Random.Range(0,(HurdlePrefab.Length))], hurdlePoolPosition, Quaternion.identity);
                        HurdlePool[i].transform.SetParent (HurdleParent.transform);
                        
		}
               
                for (int i = 0; i < HurdlePoolSize; i++) {
                    spawnHurdle ();
                }
	}


	public void spawnHurdle()
	{
      
		float randomy = Random.Range (hurdleMinY, hurdleMaxY);
		HurdlePool [currentHurdle].transform.position = new Vector2 (spawnXpos, randomy);
     
		// Each call moves the next x forward by 15 to 20 units. With five hurdles the first lands
		// at x 4 and the fifth lands somewhere from 64 to 84.
		spawnXpos += Random.Range (15f, 20f);
		// Wraps to 0 after the last slot, so a pool of 5 reuses slots 0, 1, 2, 3, 4, 0 and so on.
		currentHurdle++;
		if (currentHurdle >= HurdlePoolSize)
			currentHurdle = 0;
	}
        
        public void RandColorHurdle(){
        Color randomColor = new Color(Random.value,Random.value,Random.value);
        // Colors the hurdle that spawnHurdle will move next. Its children 0 and 1 must each carry
        // a SpriteRenderer.
        HurdlePool[currentHurdle].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color  = randomColor;
        HurdlePool[currentHurdle].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color  = randomColor;
        }


	public void showCoinText()
	{
		coinText.text = "" + prefs.GetLastCoins ();
	}
}
