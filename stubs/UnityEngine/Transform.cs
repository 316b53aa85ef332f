// Stand-in for the game engine's Transform and RectTransform: a pose with a parent and children.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set => field = value.normalized; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parent ? parent.TransformPoint(localPosition) : localPosition;
            set => localPosition = parent ? parent.InverseTransformPoint(value) : value;
        }

        public Quaternion rotation
        {
            get => parent ? parent.rotation * localRotation : localRotation;
            set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        /// <summary>Moves along this transform's own axes.</summary>
        public void Translate(Vector3 translation) => position += TransformDirection(translation);

        /// <summary>Turns about this transform's own axes.</summary>
        public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers);

        /// <summary>The new parent takes this transform; its world position and rotation stay.</summary>
        public void SetParent(Transform p)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        /// <summary>
        /// Scale is applied per axis from lossyScale before rotating, so a child under a rotated,
        /// unevenly scaled parent gets no shear here, unlike Unity, which uses the full matrix.
        /// </summary>
        Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

        Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(rotation) * (point - position);
            Vector3 s = lossyScale;
            return new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
        }

        Vector3 lossyScale => parent ? Vector3.Scale(parent.lossyScale, localScale) : localScale;
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Here this is only the x and y of localPosition, unlike Unity, where anchoredPosition is
        /// measured from the anchors and matches localPosition only when they sit at the parent's
        /// pivot.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
