// Stand-in for Unity: UnityEngine.SceneManagement, loading the scenes that the host registered.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
    }
}
