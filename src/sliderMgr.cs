using UnityEngine;

public class sliderMgr : MonoBehaviour {

	// Scene index that the loading screen's SplashManager loads.
	public static int levelIndex;
	public GameObject slider;

	public void enableSlider (int index) {
		levelIndex = index;
		slider.SetActive (true);
	}
}
