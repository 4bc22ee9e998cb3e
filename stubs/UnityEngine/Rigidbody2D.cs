// Stand-in for the Unity engine: a body that falls under gravity; see Physics2D for the step.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;

        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }

        public void Sleep() => velocity = new Vector2(0, 0);

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
            => velocity += force * ((mode == ForceMode2D.Force ? 0.02f : 1) / mass);
    }
}
