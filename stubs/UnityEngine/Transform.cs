// Stand-in for the Unity engine (not the engine itself): Transform with its parent, children and
// local and world pose.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; } = Vector3.zero;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// World position and rotation can only be read here; Unity also lets scripts set them.
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var worldPosition = position;
                var worldRotation = rotation;
                var worldScale = lossyScale;
                SetParentLocal(value);
                if (value != null)
                {
                    var inverse = Quaternion.Inverse(value.rotation);
                    var scale = value.lossyScale;
                    worldPosition = Vector3.Scale(new Vector3(1 / scale.x, 1 / scale.y, 1 / scale.z), inverse * (worldPosition - value.position));
                    worldRotation = inverse * worldRotation;
                    worldScale = new Vector3(worldScale.x / scale.x, worldScale.y / scale.y, worldScale.z / scale.z);
                }

                localPosition = worldPosition;
                localRotation = worldRotation;
                localScale = worldScale;
            }
        }

        /// <summary>Sets the parent and keeps the local pose.</summary>
        internal void SetParentLocal(Transform value)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }

            parentTransform = value;
            if (value != null)
            {
                value.children.Add(this);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }
}
