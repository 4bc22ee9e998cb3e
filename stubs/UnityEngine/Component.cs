// Stand-in for the Unity engine: a part of a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;

        internal override bool Alive => !destroyed && gameObject.Alive;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }
}
