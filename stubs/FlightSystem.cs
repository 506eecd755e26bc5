// Stand-in for the flight-and-weapons kit's FlightSystem: while enabled it turns toward target and flies
// forward at Speed.
using UnityEngine;

public class FlightSystem : MonoBehaviour
{
    public Transform target;
    public float Speed = 50f;
    public float SpeedMax = 50f;

    void FixedUpdate()
    {
        if (target)
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(target.position - transform.position), Time.deltaTime);
        transform.position += transform.forward * Speed * Time.deltaTime;
    }
}
