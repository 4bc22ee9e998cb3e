// Stand-in for the Unity engine: only the identity rotation, which is all the scripts pass.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }
}
