using UnityEngine;

public class SimpleRotation : MonoBehaviour {

	// Set while the game is paused, so rotors stop.
	public static bool shouldStop;
	public float speed = 720f;

	void Update () {
		if (!shouldStop) {
			transform.Rotate (0, speed * Time.deltaTime, 0);
		}
	}
}
