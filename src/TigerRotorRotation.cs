/*
 * Spins its object each frame at speed degrees per second about one axis.
 */
using UnityEngine;

public class TigerRotorRotation : MonoBehaviour {

    public int speed;
    public bool x;
    public bool y;
    public bool z;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // z takes precedence over x; with neither set it turns about Y.
        if (z == true)
        {
            transform.Rotate(0, 0, Time.deltaTime * speed);
        }
        else if (x == true)
        {
            transform.Rotate(Time.deltaTime * speed, 0, 0);
        }
        else
        {
            transform.Rotate(0, Time.deltaTime * speed, 0);
        }
    }
}
