// Stand-in for the Unity engine: simple 2D physics. Bodies fall under gravity and stop against
// colliders that have no Rigidbody2D, pushed out the shortest way, or up or down as they were last
// pushed while the contact lasts (so a body resting on a tile rides it up); ground contact brakes sliding.
// Bodies pass through each other.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        public const float Gravity = 9.81f;
        public const float Friction = 0.4f;
        // Each lasting contact, with the way it pushes the body: 1 up, -1 down, 0 sideways.
        internal static Dictionary<(BoxCollider2D, BoxCollider2D), int> contacts = new Dictionary<(BoxCollider2D, BoxCollider2D), int>();

        internal static void Step(float dt)
        {
            var now = new Dictionary<(BoxCollider2D, BoxCollider2D), int>();
            List<BoxCollider2D> colliders = Host.Live<BoxCollider2D>().FindAll(c => c.GetComponent<Rigidbody2D>() == null);
            foreach (Rigidbody2D body in Host.Live<Rigidbody2D>())
            {
                body.velocity += new Vector2(0, -Gravity * body.gravityScale * dt);
                body.position += body.velocity * dt;
                BoxCollider2D box = body.GetComponent<BoxCollider2D>();
                if (!box || !box.enabled) continue;
                Vector2 hitVelocity = body.velocity;
                var begun = new List<Collision2D>();
                foreach (BoxCollider2D other in colliders)
                {
                    Vector2 aMin = box.Min, aMax = box.Max, bMin = other.Min, bMax = other.Max;
                    float left = aMax.x - bMin.x, right = bMax.x - aMin.x, down = aMax.y - bMin.y, up = bMax.y - aMin.y;
                    if (left <= 0 || right <= 0 || down <= 0 || up <= 0) continue;
                    float pushX = left < right ? -left : right;
                    if (!contacts.TryGetValue((box, other), out int way))
                        begun.Add(new Collision2D { gameObject = other.gameObject, relativeVelocity = hitVelocity });
                    if (way == 0) way = System.Math.Min(up, down) > System.Math.Abs(pushX) ? 0 : up < down ? 1 : -1;
                    now[(box, other)] = way;
                    float pushY = way > 0 ? up : -down;
                    Vector2 v = body.velocity;
                    if (way == 0)
                    {
                        body.position += new Vector2(pushX, 0);
                        if (v.x * pushX < 0) body.velocity = new Vector2(0, v.y);
                    }
                    else
                    {
                        body.position += new Vector2(0, pushY);
                        if (v.y * pushY < 0) body.velocity = new Vector2(System.Math.Sign(v.x) * System.Math.Max(0, System.Math.Abs(v.x) - Friction * Gravity * dt), 0);
                    }
                }
                foreach (Collision2D collision in begun)
                    foreach (MonoBehaviour script in body.gameObject.components.FindAll(c => c is MonoBehaviour))
                        if (script.enabled) Host.Call(script, "OnCollisionEnter2D", collision);
            }
            contacts = now;
        }

        /// <summary>The nearest collider that the ray meets within distance; one it starts inside is met at once.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (BoxCollider2D box in Host.Live<BoxCollider2D>())
            {
                float enter = 0, exit = distance;
                if (!Slab(origin.x, direction.x, box.Min.x, box.Max.x, ref enter, ref exit)
                    || !Slab(origin.y, direction.y, box.Min.y, box.Max.y, ref enter, ref exit)
                    || enter >= nearest) continue;
                nearest = enter;
                hit.collider = box;
            }
            return hit;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (direction == 0) return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            enter = System.Math.Max(enter, System.Math.Min(t1, t2));
            exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            return enter <= exit;
        }
    }
}
