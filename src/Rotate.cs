/*
 * Adds 0.7 degrees of world Y rotation every frame, independent of frame time.
 */
using UnityEngine;

public class Rotate : MonoBehaviour 
{
  void Start () 
  {

  }

  void Update ()
  {
    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + .7f, transform.eulerAngles.z);
  }
}
