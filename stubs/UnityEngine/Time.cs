// Stand-in for the Unity engine: the frame clock, in scaled time.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float time => (float)Host.time;
    }
}
