// Stand-in for the flight-and-weapons kit's AIController: when switched on it hands the player to this enemy's
// DistanceManager, and this enemy to the player's.
using UnityEngine;

public class AIController : MonoBehaviour
{
    void OnEnable()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (!player)
            return;
        DistanceManager own = GetComponent<DistanceManager>();
        if (own)
        {
            own.target = player.transform;
            own.enemy = true;
        }
        DistanceManager chaser = player.GetComponent<DistanceManager>();
        if (chaser)
            chaser.target = transform;
    }
}
