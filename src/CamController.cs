using UnityEngine;

public class CamController : MonoBehaviour 
{
  Vector3 rot;  // Camera rotation
  Vector3 input;  // Camera movement direction

  void Start() 
  {
    rot = transform.localEulerAngles;  // Init camera rotation variable	
  }

  void Update() 
  {
    // While _auto is false, input keeps its last value, so the camera keeps easing toward the last
    // target.
    if (HeliController._auto) {
      // Read controls data
      // Android
      if (Application.platform == RuntimePlatform.Android) {
        input = AccelerometerCalibrator.CalliberatedInput;
      }
      // PC/Editor
      else {
        input = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0);   
      }
    }

    // Turn camera up/down
    rot.x = Mathf.LerpAngle (rot.x, input.y * 45f, Time.deltaTime * 1.75f);
    
    // Turn camera left/right
    rot.y = Mathf.LerpAngle (rot.y, input.x * 70f, Time.deltaTime * 1.5f);

    // Roll camera, then assign new rotation to camera
    rot.z = Mathf.LerpAngle (rot.z, input.x * 50f, Time.deltaTime * 1.5f);
    transform.localEulerAngles = rot;

  }
  
}// class
