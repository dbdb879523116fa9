using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A garage stat bar: while LerpNow, the Image's fill moves from where it was to
/// targetValueOfSlider, reaching it after lerpTime seconds.
/// </summary>
public class SliderLerpScript : MonoBehaviour {

	public bool LerpNow;
	public float timer;
	public float targetValueOfSlider;
	public float lerpTime = 1f;

	Image slider;
	float startValue;

	void Start () {
		slider = GetComponent<Image> ();
	}

	void Update () {
		if (LerpNow) {
			// Charcter_Script sets timer to 0 when it starts a new move.
			if (timer == 0) {
				startValue = slider.fillAmount;
			}
			timer += Time.deltaTime;
			slider.fillAmount = Mathf.Lerp (startValue, targetValueOfSlider, timer / lerpTime);
			if (timer >= lerpTime) {
				LerpNow = false;
			}
		}
	}
}
