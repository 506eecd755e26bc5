/*
 * Places the object distance units ahead of target along its forward axis and 7 units lower,
 * facing it. It destroys itself once target is gone.
 */
using UnityEngine;

public class SmoothFollowBB1 : MonoBehaviour
{
    public Transform target;

    public int distance;

    void Start()
    {

    }


    void LateUpdate()
    {
        if (!target)
        {
            Destroy(gameObject);
            return;
        }

        transform.position = target.position - -target.forward.normalized * distance + new Vector3(0,-7,0);
        transform.LookAt(target);
    }
}
