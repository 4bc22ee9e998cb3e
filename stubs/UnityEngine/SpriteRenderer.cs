// Stand-in for the Unity engine: a sprite's colour; nothing is drawn.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }
}
