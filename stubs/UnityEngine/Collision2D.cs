// Stand-in for the Unity engine: a contact that has just begun.
namespace UnityEngine
{
    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }
    }
}
