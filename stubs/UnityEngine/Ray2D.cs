// Stand-in for the Unity engine: a 2D ray.
namespace UnityEngine
{
    public struct Ray2D
    {
        public Vector2 origin, direction;

        public Ray2D(Vector2 origin, Vector2 direction) { this.origin = origin; this.direction = direction; }
    }
}
