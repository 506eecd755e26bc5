using UnityEngine;

/// <summary>
/// Boost tank from 0 to 1 kept in "SpeedBoost". While the boost button is held and the tank has fuel, boost
/// is on, DistanceManager chases faster and the tank drains.
/// </summary>
public class SpeedBooster : MonoBehaviour {

	public static bool boost;
	public float boostSpeed = 60f;
	public float drainPerSecond = 0.1f;
	bool held;

	public static void _fullBoost () {
		PlayerPrefs.SetFloat ("SpeedBoost", 1f);
	}

	public static void _halfBoost () {
		PlayerPrefs.SetFloat ("SpeedBoost", Mathf.Min (1f, PlayerPrefs.GetFloat ("SpeedBoost", 0) + 0.5f));
	}

	public void boostTrue () {
		held = true;
	}

	public void boostFalse () {
		held = false;
	}

	void Update () {
		float tank = PlayerPrefs.GetFloat ("SpeedBoost", 0);
		bool wasBoosting = boost;
		boost = held && tank > 0;
		if (boost) {
			DistanceManager.translateSpeed = boostSpeed;
			PlayerPrefs.SetFloat ("SpeedBoost", Mathf.Max (0f, tank - drainPerSecond * Time.deltaTime));
		} else if (wasBoosting) {
			DistanceManager.translateSpeed = 30f;
		}
	}

	void OnDisable () {
		boost = false;
	}
}
