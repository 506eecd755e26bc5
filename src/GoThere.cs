using UnityEngine;

/// <summary>
/// Once enemy is within dist, the flight system is pointed at next, every frame while in range;
/// nothing switches it back.
/// </summary>
public class GoThere : MonoBehaviour {

    public Transform next;

    public Transform enemy;

    public FlightSystem flightSystem;

    public float dist = 80f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        if(enemy)
        {
            if(Vector3.Distance(transform.position, enemy.position) < dist)
            {
                flightSystem.target = next;
            }
        }
	}
}
