/*
 * Once the Player-tagged object comes within ActivationDistance, enables this object's
 * FlightSystem, FlightOnHit and AIController a single time; chk prevents repeats, and a missing
 * target skips the check.
 */
using UnityEngine;

public class HeliActivation : MonoBehaviour {
	public GameObject target;
	public float ActivationDistance;
	private bool chk;
	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (target != null) {
				var dist = Vector3.Distance (transform.position, target.transform.position);
				if (dist < ActivationDistance&&!chk) {
						gameObject.GetComponent<FlightSystem>().enabled = true;
						gameObject.GetComponent<FlightOnHit>().enabled = true;
						gameObject.GetComponent<AIController>().enabled = true;
					chk = true;
				}
		}
	}
}
