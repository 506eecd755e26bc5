// Stand-in for the flight-and-weapons kit's FlightOnHit: a component that the scripts only switch on and off.
using UnityEngine;

public class FlightOnHit : MonoBehaviour
{
}
