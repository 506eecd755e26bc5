/*
 * Loads the level numbered sliderMgr.levelIndex asynchronously, filling a slider and cycling a
 * dotted Loading label. DontDestroyOnLoad keeps the object alive through the scene change. On the
 * splash scene an interstitial shows at 6 s and loading starts at 8 s; elsewhere loading starts at
 * once. Once loading is done, Update or the LoadNextLevel coroutine hides the interstitial,
 * restores the time scale and destroys the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashManager : MonoBehaviour {

    public Text loadingText;
    public Slider loadingSlider;

    AsyncOperation loading ;

    public bool is_splashScene;

	// Use this for initialization
	void Start () {

        DontDestroyOnLoad(gameObject);

        if(is_splashScene)
        {
            Invoke("ads", 6.0f);
            Invoke("stasrt_loading",8.0f);

            is_splashScene = false;
        }

        else
        {
            stasrt_loading();
        }
	}

    void stasrt_loading()
    {
        StartCoroutine("LoadNextLevel");
        StartCoroutine("animateLoadingText");

    }

    void ads()
    {
        AdsManager.SharedObject().ShowAdmobInterstitial();
    }
	
	// Update is called once per frame
	void Update () {

        if(loading != null)
        {
            loadingSlider.value = loading.progress;

            if (loading.isDone)
            {
                // Either this or the coroutine may destroy the object first once loading is done, so
                // both hide the interstitial; timeScale is restored in case a paused level led here.
                AdsManager.SharedObject ().HideAdmobInterstitial ();
                DestroyImmediate(gameObject);
			    Time.timeScale = 1f;

            }
        }

        
	}

    void activationtrue()
    {
        loading.allowSceneActivation = true;
    }

    IEnumerator LoadNextLevel()
    {
        loading = Application.LoadLevelAsync(sliderMgr.levelIndex);

        while (!loading.isDone)
        {
            loadingSlider.value = loading.progress;
            // A zero-second wait resumes on a later frame while the time scale is above zero.
            yield return new WaitForSeconds(0.0f);
        }

		AdsManager.SharedObject ().HideAdmobInterstitial ();
		Time.timeScale = 1f;
        DestroyImmediate(gameObject);
    }

    IEnumerator animateLoadingText()
    {
        // Stops once progress reaches 0.99. A label holding any text other than the three dotted
        // forms never changes.
        while (loading.progress < 0.99f)
        {
            if(loadingText.text.Equals("Loading..."))
            {
                loadingText.text = "Loading.";
            }

            else if(loadingText.text.Equals("Loading."))
            {
                loadingText.text = "Loading..";
            }

            else if (loadingText.text.Equals("Loading.."))
            {
                loadingText.text = "Loading...";
            }

            yield return new WaitForSeconds(0.2f);
        }
    }
}
