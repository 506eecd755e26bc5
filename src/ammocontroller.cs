using UnityEngine;

public class ammocontroller : MonoBehaviour {

    public int ammoPrice;
    // Use this for initialization
    void Start ()
    {
        // Adds this ammo's cost to the player's running total once at spawn; it throws if no
        // object is tagged "Player" or it has no AmmoUsedCost.
        GameObject.FindGameObjectWithTag("Player").GetComponent<AmmoUsedCost>().AmmoUsedPrice += ammoPrice;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
