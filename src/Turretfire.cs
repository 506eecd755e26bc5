/*
 * Aims a turret at the object tagged Player and fires its WeaponLauncher when the target is in
 * range, visible and roughly ahead. Each physics step it turns toward the target, raycasts for
 * line of sight, then shoots if the cooldown has passed.
 */
using UnityEngine;

public class Turretfire : MonoBehaviour {

    GameObject target;
    public int Range;
    public WeaponLauncher weapon;
    public float delay;
    float t;
    bool fire;
	// Use this for initialization
	void Start () {
        // Starting the cooldown clock here makes the first shot wait a full delay.
        t = Time.time;
        target = GameObject.FindGameObjectWithTag("Player");

    }
	
	// Update is called once per frame
	void FixedUpdate () {
        if (target)
        {
            var rotation = Quaternion.LookRotation(target.transform.position - transform.position);
            transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * 5);
            float dist = Vector3.Distance(transform.position, target.transform.position);
                    RaycastHit hit;
                    var direction = (target.transform.position- transform.position).normalized;

                    // When the ray hits nothing, fire keeps its previous value.
                    if (Physics.Raycast(transform.position, direction
                         , out hit))
                    {
                        Debug.DrawLine(transform.position, hit.point, Color.green);

                        if (hit.collider.tag == "Player")
                        {
                            fire = true;
                        }
                        else
                        {
                            fire = false;
                        }
                    }

            if (dist < Range && fire == true)
            {
                var dir2 = (target.transform.position - transform.position).normalized;
                var tragetDirection = Vector3.Dot(dir2, transform.forward);
               
                // A dot above 0.9 means the target lies within about 26 degrees of the turret's
                // forward axis.
                if (tragetDirection > 0.9f)
                {
                    // With delay 2 and a last shot at 10 s, the next shot comes after 12 s.
                    if (!weapon || t + delay > Time.time)
                        return;

                    weapon.Shoot();
                    t = Time.time;
                }
            }
        }
    }
}
