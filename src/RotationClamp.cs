/*
 * Each physics step, sets world yaw to 45 when it is between 45 and 55 degrees, and to 315 when
 * between 310 and 315, undoing small overshoots past either limit.
 */
using UnityEngine;

public class RotationClamp : MonoBehaviour {

  private bool clamp;
  private float angleY;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  void FixedUpdate() {
    angleY = transform.eulerAngles.y;
    if (angleY > 45f && angleY < 55f) {
      transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 45f, transform.eulerAngles.z);
    }
    else if (angleY < 315f && angleY > 310f) {
      transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 315f, transform.eulerAngles.z);
    }     
  }
}
