// Stand-in for the Unity engine: Transform and RectTransform (position and scale only; rotation stays identity).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        /// <summary>Setting it keeps the world position, as SetParent does.</summary>
        public Transform parent { get => parentT; set => SetParent(value); }

        public Vector3 lossyScale => parentT is null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);

        /// <summary>World position: parent's world position + parent's lossy scale * local position.</summary>
        public Vector3 position
        {
            get => parentT is null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition);
            set
            {
                if (parentT is null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 offset = value - parentT.position, scale = parentT.lossyScale;
                localPosition = new Vector3(Divide(offset.x, scale.x), Divide(offset.y, scale.y), Divide(offset.z, scale.z));
            }
        }

        static float Divide(float a, float b) => b == 0f ? 0f : a / b;

        /// <summary>Re-parents keeping the world position.</summary>
        public void SetParent(Transform p)
        {
            lock (Engine.Sync)
            {
                var world = position;
                parentT?.children.Remove(this);
                parentT = p;
                p?.children.Add(this);
                position = world;
            }
        }
    }

    public class RectTransform : Transform { }
}
