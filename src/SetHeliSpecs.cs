using UnityEngine;

public class SetHeliSpecs : MonoBehaviour {

	// Prefix of the chosen helicopter (HeliNum) as the hangar spells it; its missile count is kept under this key.
	static readonly string[] models = { "Appche", "Tiger", "Cobra", "Havoc", "Mi17" };
	public static string heliModelName {
		get { return models [Mathf.Clamp (PlayerPrefs.GetInt ("HeliNum", 1), 1, 5) - 1]; }
	}
}
