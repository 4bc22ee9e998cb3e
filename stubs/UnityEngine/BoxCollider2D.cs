// Stand-in for the Unity engine: a box that bodies stop against and rays meet.
namespace UnityEngine
{
    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 Min => (Vector2)transform.position + offset - size * 0.5f;
        internal Vector2 Max => (Vector2)transform.position + offset + size * 0.5f;
    }
}
