// Stand-in for the Unity engine: a particle effect that draws nothing and is alive until its duration has passed.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float duration = 1;
        Color startColor = Color.white;
        float startTime;

        public struct MainModule
        {
            internal ParticleSystem system;

            public Color startColor { get => system.startColor; set => system.startColor = value; }
        }

        public MainModule main => new MainModule { system = this };

        void Awake() => startTime = Time.time;

        public bool IsAlive() => Time.time < startTime + duration;
    }
}
