using UnityEngine;

public class AmmoUsedCost : MonoBehaviour {

	// Total price of the ammo fired in this level; each projectile's ammocontroller adds to it.
	public int AmmoUsedPrice;
}
