/*
 * While the game is paused, hides every active object tagged RotorBlur, then shows the same
 * objects again on resume.
 */
using UnityEngine;

public class HideBlur : MonoBehaviour {

    GameObject[] rotorBlurs;

	// Use this for initialization
	void Start () {

        rotorBlurs = null;
	}
	
	// Update is called once per frame
	void Update () {

        // A null array means the blurs are shown, so the tag search runs once per pause rather
        // than every frame.
        if (Pause.p && rotorBlurs == null)
        {
            print("pause check rotoblur true");

            rotorBlurs = GameObject.FindGameObjectsWithTag("RotorBlur");

            foreach (GameObject a in rotorBlurs)
            {
                a.SetActive(false);
            }
        }
        else if (!Pause.p && rotorBlurs != null )
        {
            foreach (GameObject a in rotorBlurs)
            {
                a.SetActive(true);
            }

            rotorBlurs = null;
        }
	}
}
