using UnityEngine;

/// <summary>
/// Keeps the enemy life bar on the enemy's screen point and hides it once the enemy is gone.
/// </summary>
public class followMouse : MonoBehaviour {

	public Transform enemy;

	void Update () {
		if (enemy && Camera.main) {
			transform.position = Camera.main.WorldToScreenPoint (enemy.position);
		} else {
			gameObject.SetActive (false);
		}
	}
}
