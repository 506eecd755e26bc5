using UnityEngine;

public class MoveTowards : MonoBehaviour
{
	public Transform target;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Needs target assigned. Moves up to 100 units every frame, not scaled by time.
		transform.position = Vector3.MoveTowards(transform.position,target.position,100);
	}
}
