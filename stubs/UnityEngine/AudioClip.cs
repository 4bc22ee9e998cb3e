// Stand-in for the Unity engine: a sound; here a named blank placeholder.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }
}
