// Stand-in for the Unity engine: how a force is applied to a body.
namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }
}
