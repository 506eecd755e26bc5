// Stand-in for the flight-and-weapons kit's AIController: when switched on it hands the player to this enemy's
// DistanceManager, and this enemy to the player's; it takes over the player's chase whenever that has no target.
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

    void Update()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        DistanceManager chaser = player ? player.GetComponent<DistanceManager>() : null;
        if (chaser && !chaser.target)
            chaser.target = transform;
    }
}
