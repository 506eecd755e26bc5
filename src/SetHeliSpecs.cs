using UnityEngine;

public class SetHeliSpecs : MonoBehaviour {

	// Prefix of the chosen helicopter as the hangar spells it; its missile count is kept under this key.
	public static string heliModelName = "Appche";
	static readonly string[] models = { "Appche", "Tiger", "Cobra", "Havoc", "Mi17" };

	void Awake () {
		heliModelName = models [Mathf.Clamp (PlayerPrefs.GetInt ("HeliNum", 1), 1, 5) - 1];
	}
}
