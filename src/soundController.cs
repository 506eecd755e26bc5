/*
 * Unity component with empty Awake and Update callbacks, so attaching it adds no behaviour.
 */
using UnityEngine;

public class soundController : MonoBehaviour
{
    void Awake()
    {
    }

    void Update()
    {
    }
}
