// Stand-in for the Unity engine: the base of every engine object, with Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        public static implicit operator bool(Object obj) => obj is not null && obj.Alive;

        public static void Destroy(Object obj) => Host.destroyQueue.Add(obj);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Instantiate(original, position, rotation, null);

        // Copies the object with its children and components; references inside the copy point at the copy.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            GameObject copy = CloneTree(source, map, pairs);
            foreach (var (from, to) in pairs)
            {
                if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
                // Copies every instance field, private ones too, and shares lists; Unity copies
                // only serialized fields and gives the copy its own lists.
                for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(to, MapValue(f.GetValue(from), map));
            }
            copy.transform.SetParent(parent);
            // The rotation argument is ignored here; Unity applies it to the copy.
            copy.transform.position = position;
            // Always activates the copy; Unity keeps the original's active state.
            copy.activeSelf = true;
            Host.Awaken(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[c] = clone;
                pairs.Add((c, clone));
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map, pairs);
                childCopy.transform.SetParent(copy.transform);
                childCopy.transform.localPosition = child.localPosition;
            }
            return copy;
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj && map.TryGetValue(obj, out Object mapped)) return mapped;
            if (value is Object[] array)
            {
                var copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++) copy[i] = (Object)MapValue(copy[i], map);
                return copy;
            }
            return value;
        }
    }
}
