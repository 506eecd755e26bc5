using UnityEngine;

public class PointTheTarget : MonoBehaviour {

  public GameObject target;

  // Use this for initialization
  void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  void FixedUpdate() {
    // Skips turning while the target is unassigned or destroyed.
    if (target) {
      transform.LookAt(target.transform);
    }
  }
}
