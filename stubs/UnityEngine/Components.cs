// Stand-in for Unity: the UnityEngine components and assets that the scripts use. Nothing is drawn or heard;
// art and sound are named blank placeholders. GUI.Button answers the mouse press of the frame.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (go.GetComponent<Camera>() && go.GetComponent<Camera>().enabled)
                        return go.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            // The vertical field of view is fixed at 60 degrees here, where Unity uses the
            // camera's own fieldOfView; at Screen.height 1080 the focal length is 540 / tan 30° ≈
            // 935.3 pixels.
            float focal = Screen.height / 2f / (float)Math.Tan(30 * Mathf.Deg2Rad);
            return new Vector3(Screen.width / 2f + local.x / local.z * focal, Screen.height / 2f + local.y / local.z * focal, local.z);
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public void Play() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class ReflectionProbe : Behaviour
    {
        public int RenderProbe() { return 0; }
    }

    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Sprite : Object { }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = { new GUIStyle() };
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static bool Button(Rect position, string text)
        {
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }

        public static void DrawTexture(Rect position, Texture image) { }
    }
}
