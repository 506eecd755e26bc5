// Stand-in for the flight-and-weapons kit's DamageManager: holds HP and removes its object when HP runs out;
// the player's first ends the game through Pause.
using UnityEngine;

public class DamageManager : MonoBehaviour
{
    public int HP = 100;

    void Update()
    {
        if (HP > 0)
            return;
        if (gameObject.tag == "Player" && Pause.instance)
            Pause.instance.GameOver();
        Destroy(gameObject);
    }
}
