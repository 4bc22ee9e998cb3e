// Stand-in for the Unity engine: debug drawing, which draws nothing: there is no renderer.
namespace UnityEngine
{
    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
