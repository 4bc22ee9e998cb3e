// Stand-in for the Unity engine: an animation controller's parameters, which can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters;

        Dictionary<string, object> Parameters => parameters ??= new Dictionary<string, object>();

        public void SetBool(string name, bool value) => Parameters[name] = value;
        public bool GetBool(string name) => Parameters.TryGetValue(name, out object v) && (bool)v;
        public void SetFloat(string name, float value) => Parameters[name] = value;
        public float GetFloat(string name) => Parameters.TryGetValue(name, out object v) ? (float)v : 0;
    }
}
