/*
 * Each physics step, keeps this object near a set distance from target by moving it along its
 * local forward axis or changing its FlightSystem speed. A non-enemy sleeps its Rigidbody inside
 * the range and drives forward beyond it. An enemy sets three flags from distance bands and its
 * world-z lead over the target, then applies them in turn. The static distanceToAdd and
 * translateSpeed are shared by every instance.
 */
using UnityEngine;

public class DistanceManager : MonoBehaviour {

    /// <summary>
    /// Extra range added to distance by every instance; each instance's Start resets it to zero,
    /// which clears it for all of them.
    /// </summary>
    public static float distanceToAdd;

    public bool shouldWait;

    [HideInInspector]
    public bool enemy;
    [HideInInspector]
    public Transform target;
    public float distance = 100f;
    [HideInInspector]
    public float actualDistance;

    private bool translate;
    private bool slow;
    private bool wait;

    private float multiplier = 1 * 0.0001f;

    private FlightSystem flightSystem;

    public static float translateSpeed = 30f;


    void Start()
    {
        distanceToAdd = 0;

        flightSystem = GetComponent<FlightSystem>();
    }

    void Update()
    {

        

        
    }

    void FixedUpdate()
    {


        if (target)
        {
            if (!enemy)
            {
               
                actualDistance = Vector3.Distance(transform.position, target.position);

                if (actualDistance < distance + distanceToAdd)
                {
                    GetComponent<Rigidbody>().Sleep();
                }
                else if (actualDistance > distance + distanceToAdd)
                {
                    transform.Translate(Vector3.forward * Time.fixedDeltaTime * 100);
                }
            }

            if (enemy)
            {

                                 
                // Pushes forward at 100 units per second until the enemy is at least 30 units
                // ahead of the target on world z.
                if( transform.position.z < target.position.z + 30)
                {
                    transform.Translate(Vector3.forward * Time.fixedDeltaTime * 100);
                }

                actualDistance = Vector3.Distance(transform.position, target.position);

                // With distance 100 and distanceToAdd 0: between 110 and 130 while ahead it slows,
                // below 100 while ahead it matches speed, and between 100 and 110 the flags keep
                // their last values.
                if (actualDistance > distance + 10 +  distanceToAdd) // huwag pabilisan ng malayo
                {
                    if (transform.position.z > target.position.z + 30)
                    {
                        translate = false;

                        if (!SpeedBooster.boost)
                            translateSpeed = 30f;

                        slow = true;
                    }
                }

                if (actualDistance < distance + distanceToAdd)
                {
                    if (transform.position.z > target.position.z + 30)
                    {
                        slow = false;

                        if (shouldWait)
                            wait = false;

                        translate = true;
                    }
                }

                // Checked after the 10-unit band so that beyond 130 slow is cleared again and only
                // wait can remain set.
                if (actualDistance > distance + 30 + distanceToAdd)
                {
                    translate = false;

                    slow = false;

                    if (!SpeedBooster.boost)
                            translateSpeed = 30f;

                    if (shouldWait)
                        wait = true;

                }

                if (translate)
                {
                    transform.Translate(Vector3.forward * Time.fixedDeltaTime * translateSpeed); // tamang bilis ng target

                    flightSystem.Speed = 50f;
                    flightSystem.SpeedMax = 50f;
                }

                // While a boost is active translateSpeed keeps its current value, and the extra
                // translate lets the enemy catch up despite the lower FlightSystem speed.
                if (slow)
                {
                    if (!SpeedBooster.boost)
                    {
                        flightSystem.Speed = 49.5f;
                        flightSystem.SpeedMax = 49.5f;
                    }
                    else
                    {
                        transform.Translate(Vector3.forward * Time.fixedDeltaTime * translateSpeed); // magpahabol

                        flightSystem.Speed = 30f;
                        flightSystem.SpeedMax = 30f;
                    }
                }

                // Applied last, so its speed of 10 wins; it is only set beyond the outer band when
                // shouldWait is on.
                if (wait)
                {
                    flightSystem.Speed = 10;
                    flightSystem.SpeedMax = 10;
                }
                    
            }
        }

            


    }

   
}
