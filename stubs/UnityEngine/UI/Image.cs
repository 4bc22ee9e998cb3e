// Stand-in for the Unity engine: a UI image; only its colour.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}
