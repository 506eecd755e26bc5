using UnityEngine;

public class fuelControler : MonoBehaviour {
    float t;
    public float t1;
    // Use this for initialization
    void Start () {
        t = Time.time;


    }
	
	// Update is called once per frame
	void Update () {
        // Fuel runs out t1 seconds after Start, then the game loads scene index 0.
        if(t + t1<Time.time)
        {
            Application.LoadLevel(0);
        }
	
	}
}
