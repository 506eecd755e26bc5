/*
 * Shows the stored cash and a ten-icon health bar, and recalibrates the accelerometer at scene
 * start. Start caches the Player-tagged object and its starting HP as the full-health reference,
 * then schedules Calliberate. Each frame, Update turns current HP into a percentage and blanks
 * icons from I10 downward.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthController : MonoBehaviour
{
		public UnityEngine.UI.Image I1;
		public UnityEngine.UI.Image I2;
		public UnityEngine.UI.Image I3;
		public UnityEngine.UI.Image I4;
		public UnityEngine.UI.Image I5;
		public UnityEngine.UI.Image I6;
		public UnityEngine.UI.Image I7;
		public UnityEngine.UI.Image I8;
		public UnityEngine.UI.Image I9;
		public UnityEngine.UI.Image I10;
		public Sprite Empty;
		GameObject Heli;
		private float TotalHealth;
		public Text dollars;
	public GameObject CalliberateButton;
		// Use this for initialization
		void Awake ()
		{
	
		}

		void Start ()
		{
				Heli = GameObject.FindGameObjectWithTag ("Player");
				// Starting HP is the 100 percent mark; a later HP above it yields a value over
				// 100.
				TotalHealth = Heli.GetComponent<DamageManager> ().HP;

		// When manual calibration is stored as 1, the button is hidden and calibration runs now
		// and again after 0.4 seconds; in every case it also runs after 1 second.
		if (PlayerPrefs.GetInt ("manualcalib") == 1) {
			CalliberateButton.SetActive (false);
			Calliberate ();
			Invoke ("Calliberate", 0.4f);
		}

				Invoke ("Calliberate", 1f);
		}

		public void Calliberate ()
		{
				// Calibrates the accelerometer, then resets the Player object's rotation through
				// HeliController.resetRot.
				AccelerometerCalibrator.Calliberate ();
				Heli.GetComponent<HeliController > ().resetRot ();
		}

		public void back ()
		{
		Application.LoadLevel ("mainmenu");
		}

		// Update is called once per frame
		void Update ()
		{
				dollars.text = PlayerPrefs.GetInt ("cash", 0) + "";
				if (Heli) {
						// Each 10-point band empties one more icon: HP 45 of 100 gives 45, which
						// empties I10 through I5. Values of 96 or more, or below 2, change
						// nothing, and no branch restores a sprite, so blanked icons stay empty.
						float value = (Heli.GetComponent<DamageManager> ().HP / TotalHealth) * 100f;
						if (value >= 90 && value < 96) {
								I10.sprite = Empty;
						} else if (value >= 80 && value < 90) {
								I10.sprite = Empty;
								I9.sprite = Empty;
						} else if (value >= 70 && value < 80) {
								I10.sprite = Empty;
								I9.sprite = Empty;
								I8.sprite = Empty;
						} else if (value >= 60 && value < 70) {
								I10.sprite = Empty;
								I9.sprite = Empty;
								I8.sprite = Empty;
								I7.sprite = Empty;
						} else if (value >= 50 && value < 60) {
								I10.sprite = Empty;
								I9.sprite = Empty;
								I8.sprite = Empty;
								I7.sprite = Empty;
								I6.sprite = Empty;
						} else if (value >= 40 && value < 50) {
								I10.sprite = Empty;
								I9.sprite = Empty;
								I8.sprite = Empty;
								I7.sprite = Empty;
								I6.sprite = Empty;
								I5.sprite = Empty;
						} else if (value >= 30 && value < 40) {
								I10.sprite = Empty;
								I9.sprite = Empty;
								I8.sprite = Empty;
								I7.sprite = Empty;
								I6.sprite = Empty;
								I5.sprite = Empty;
								I4.sprite = Empty;
						} else if (value >= 20 && value < 30) {
								I10.sprite = Empty;
								I9.sprite = Empty;
								I8.sprite = Empty;
								I7.sprite = Empty;
								I6.sprite = Empty;
								I5.sprite = Empty;
								I4.sprite = Empty;
								I3.sprite = Empty;
						} else if (value >= 10 && value < 20) {
								I10.sprite = Empty;
								I9.sprite = Empty;
								I8.sprite = Empty;
								I7.sprite = Empty;
								I6.sprite = Empty;
								I5.sprite = Empty;
								I4.sprite = Empty;
								I3.sprite = Empty;
								I2.sprite = Empty;
						} else if (value >= 2 && value < 10) {
								I10.sprite = Empty;
								I9.sprite = Empty;
								I8.sprite = Empty;
								I7.sprite = Empty;
								I6.sprite = Empty;
								I5.sprite = Empty;
								I4.sprite = Empty;
								I3.sprite = Empty;
								I2.sprite = Empty;
								I1.sprite = Empty;
						}
				} else {
						// Once the Player object is gone, all ten icons are emptied.
						I10.sprite = Empty;
						I9.sprite = Empty;
						I8.sprite = Empty;
						I7.sprite = Empty;
						I6.sprite = Empty;
						I5.sprite = Empty;
						I4.sprite = Empty;
						I3.sprite = Empty;
						I2.sprite = Empty;
						I1.sprite = Empty;
				}
		}
}
