// Stand-in for the Unity engine: what a ray met; collider is null when it met nothing.
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public BoxCollider2D collider;
    }
}
