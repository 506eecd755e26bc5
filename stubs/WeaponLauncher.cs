// Stand-in for the flight-and-weapons kit's WeaponLauncher: fires clones of its projectile prefab forward, at
// most once per Delay. The player's launcher is instance and spends the missile count that PlayerPrefs keeps
// under SetHeliSpecs.heliModelName.
using UnityEngine;
using UnityEngine.UI;

public class WeaponLauncher : MonoBehaviour
{
    public static WeaponLauncher instance;

    public GameObject Missile;
    public float FireForce = 3000f;
    public float Delay = 1f;
    public Slider MissileSlider;
    float nextShot;

    void Awake()
    {
        if (transform.root.tag == "Player")
            instance = this;
    }

    void Start()
    {
        refill_Missile_slider();
    }

    public void Shoot()
    {
        if (Time.time < nextShot)
            return;
        if (instance == this)
        {
            int missiles = PlayerPrefs.GetInt(SetHeliSpecs.heliModelName, 4);
            if (missiles <= 0)
                return;
            PlayerPrefs.SetInt(SetHeliSpecs.heliModelName, missiles - 1);
            refill_Missile_slider();
        }
        nextShot = Time.time + Delay;
        GameObject shot = (GameObject)Instantiate(Missile, transform.position, transform.rotation);
        if (shot.GetComponent<Rigidbody>())
            shot.GetComponent<Rigidbody>().AddForce(transform.forward * FireForce);
    }

    public static void _adMissile(int count)
    {
        PlayerPrefs.SetInt(SetHeliSpecs.heliModelName, PlayerPrefs.GetInt(SetHeliSpecs.heliModelName, 4) + count);
    }

    public void refill_Missile_slider()
    {
        if (MissileSlider)
            MissileSlider.value = PlayerPrefs.GetInt(SetHeliSpecs.heliModelName, 4);
    }
}
