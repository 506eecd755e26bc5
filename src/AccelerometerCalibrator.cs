using UnityEngine;

/// <summary>
/// Calliberate takes the device's current attitude as rest; CalliberatedInput is the tilt away from it.
/// </summary>
public static class AccelerometerCalibrator {

	static Vector3 rest;

	public static void Calliberate () {
		rest = Input.acceleration;
	}

	public static Vector3 CalliberatedInput {
		get {
			Vector3 tilt = Input.acceleration - rest;
			return new Vector3 (Mathf.Clamp (tilt.x, -1f, 1f), Mathf.Clamp (tilt.y, -1f, 1f), 0);
		}
	}
}
