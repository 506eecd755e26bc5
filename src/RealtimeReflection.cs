using UnityEngine;

public class RealtimeReflection : MonoBehaviour
{
  ReflectionProbe probe;
  public float positionY = -2.5f;

  void Awake()
  {
    probe = GetComponent<ReflectionProbe>();
  }

  void Update()
  {
    //This matches the position of the ReflectionProbe with the main camera
    probe.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y * positionY, Camera.main.transform.position.z);
    probe.RenderProbe();
  }
}
