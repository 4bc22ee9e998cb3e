// Stand-in for the Unity engine: the base of the game's scripts, with coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { owner = this, body = routine });

        public void Invoke(string methodName, float time)
            => Host.routines.Add(new Host.Routine { owner = this, method = methodName, due = Host.time + time });
    }
}
