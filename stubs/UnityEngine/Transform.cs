// Stand-in for Unity's Transform: parent and children, local and world position and rotation (no scale).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Transform _parent;
        private readonly List<Transform> children = new List<Transform>();
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public Transform root { get { return _parent == null ? this : _parent.root; } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list here, where Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (_parent != null) _parent.children.Remove(this);
            _parent = newParent;
            if (_parent != null) _parent.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
        }

        public Vector3 localPosition
        {
            get { return _localPosition; }
            set { _localPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return _localRotation; }
            set { _localRotation = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return _localRotation.eulerAngles; }
            set { _localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.rotation * _localPosition + _parent.position; }
            set { _localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
            set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
        }

        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 dir = worldPosition - position;
            if (dir.magnitude > 1e-6f) rotation = Quaternion.LookRotation(dir, worldUp);
        }

        public Vector3 TransformPoint(Vector3 p) { return rotation * p + position; }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
    }
}
