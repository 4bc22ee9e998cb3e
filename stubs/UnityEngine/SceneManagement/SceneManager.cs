// Stand-in for the Unity engine: scene loading; the scripts only name its namespace.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
