// Stand-in for the Unity engine: place, rotation and parent of a GameObject.
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 local;
        Vector3 euler;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public Vector3 localPosition { get => local; set => local = value; }

        public Vector3 position
        {
            // World position is the parent's position plus the local offset, ignoring the parent's
            // rotation and scale, unlike Unity, which applies both.
            get => parent == null ? local : parent.position + local;
            set => local = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => euler;
            set => euler = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
        }

        public Vector3 right => Rotate(1, 0);
        public Vector3 up => Rotate(0, 1);

        Vector3 Rotate(float x, float y)
        {
            const float rad = (float)(System.Math.PI / 180);
            N.Vector3 v = N.Vector3.Transform(new N.Vector3(x, y, 0), N.Quaternion.CreateFromYawPitchRoll(euler.y * rad, euler.x * rad, euler.z * rad));
            return new Vector3(v.X, v.Y, v.Z);
        }
    }
}
