using UnityEngine;

public class WaterCollision : MonoBehaviour {

    public GameObject Effect;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Splashes at the first contact point and destroys this object, but only on objects tagged
    /// "water".
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "water")
        {
            Instantiate(Effect, col.contacts[0].point,  Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
