using UnityEngine;

/// <summary>
/// The garage's pages, one car card a page under content. Charcter_Script shows the stats of the
/// card on the current page when changeSliderValues is set.
/// </summary>
public class ScrollSnapRect : MonoBehaviour {

	public static bool changeSliderValues;
	public static int _currentPage;

	public RectTransform content;
	public float pageWidth = 800f;

	void Start () {
		SetPage (0);
	}

	public void NextScreen () {
		if (_currentPage < content.childCount - 1) {
			SetPage (_currentPage + 1);
		}
	}

	public void PreviousScreen () {
		if (_currentPage > 0) {
			SetPage (_currentPage - 1);
		}
	}

	void SetPage (int page) {
		content.anchoredPosition = new Vector2 (-page * pageWidth, content.anchoredPosition.y);
		_currentPage = page;
		changeSliderValues = true;
	}
}
