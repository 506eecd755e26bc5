/*
 * Two seconds after waking, calls enableSlider(1) on the sliderMgr component of the SliderMgr
 * object.
 */
using UnityEngine;

public class ADSinitializer2 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        Invoke("LoadMenu", 2f);
	}
	
	void Start () {
	
	}

    void Update()
    {
	
	}

    void LoadMenu()
    {
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(1);
    }

}
