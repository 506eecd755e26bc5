/*
 * Spawns up to Quantity copies of F16 around carrier, one every 40 seconds after a 2-second wait.
 */
using UnityEngine;

public class jetsInstantiation : MonoBehaviour {

    public GameObject F16;
    public GameObject carrier;
    int i;
    public int Quantity;
    // Use this for initialization
    void Start()
    {
        i = 0;
        InvokeRepeating("instan",2,40);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void instan()
    {
        if (i < Quantity)
        {
            // Offsets are integers: x and z from -2000 to 1999, y from 400 to 599.
            Instantiate(F16, carrier.transform.position + new Vector3(Random.Range(-2000,2000), Random.Range(400,600),Random.Range(-2000,2000)), Quaternion.identity);
            i++;
        }
    }
}
