/*
 * Each frame, places the object distance units behind the Camhelper-tagged target and faces it. It
 * destroys itself once that target is gone.
 */
using UnityEngine;



public class SmoothFollowBB : MonoBehaviour {

    private Transform target;

    public int distance;

    void Awake()
    {

    }

	void Start () {

        target = GameObject.FindGameObjectWithTag("Camhelper").transform;	
        
	}


    void LateUpdate()
    {



        if (!target)
        {
            Destroy(gameObject);
            return;
        }

        transform.position = target.position - target.forward.normalized * distance;
        transform.LookAt(target);
        

    }
}
