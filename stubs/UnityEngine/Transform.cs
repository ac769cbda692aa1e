// Stand-in for the Unity engine: Transform, the place of a GameObject in the hierarchy (parent, ordered
// children, Find by path, sibling order) and in space (local position/rotation/scale, world values through the
// parent chain, directions, Rotate/Translate/LookAt, point conversions).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        #region Fields
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        #endregion

        protected internal Transform()
        {
        }

        #region Hierarchy
        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t._parent != null)
                {
                    t = t._parent;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= _children.Count)
            {
                throw new UnityException("Transform child out of bounds");
            }
            return _children[index];
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, _parent))
            {
                return;
            }
            for (Transform t = p; t != null; t = t._parent)
            {
                if (t == this)
                {
                    Engine.LogError("Cannot set the parent of " + name + " to one of its own children.");
                    return;
                }
            }
            bool bWasActive = _gameObject.activeInHierarchy;
            CaptureWorld(worldPositionStays);
            Detach();
            if (p != null && !p._bDestroyed)
            {
                _parent = p;
                p._children.Add(this);
            }
            else
            {
                Engine.AddRoot(_gameObject, null);
            }
            RestoreWorld(worldPositionStays);
            Engine.OnActiveChanged(_gameObject, bWasActive);
        }

        /// <summary>Takes this transform out of its parent's children or out of its scene's roots.</summary>
        internal void Detach()
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
                _parent = null;
            }
            else
            {
                Engine.RemoveRoot(_gameObject);
            }
        }

        /// <summary>Puts this transform where old is: same parent (or scene root) slot, children and pose.</summary>
        internal void TakePlaceOf(Transform old)
        {
            List<Transform> siblings = old._parent != null ? old._parent._children : Engine.RootTransformsOf(old._gameObject);
            if (siblings != null)
            {
                siblings[siblings.IndexOf(old)] = this;
            }
            _parent = old._parent;
            _children.AddRange(old._children);
            foreach (Transform child in _children)
            {
                child._parent = this;
            }
            old._children.Clear();
            old._parent = null;
            CopyLocalPoseFrom(old);
        }

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t._parent)
            {
                if (t == p)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Finds a descendant by a path of child names separated by '/' (inactive ones too).</summary>
        public Transform Find(string n)
        {
            if (n == null)
            {
                return null;
            }
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in current._children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        private List<Transform> Siblings()
        {
            return _parent != null ? _parent._children : Engine.RootTransformsOf(_gameObject);
        }

        public int GetSiblingIndex()
        {
            List<Transform> siblings = Siblings();
            return siblings == null ? 0 : siblings.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> siblings = Siblings();
            if (siblings == null)
            {
                return;
            }
            siblings.Remove(this);
            index = Math.Max(0, Math.Min(index, siblings.Count));
            siblings.Insert(index, this);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a copy of the child list taken when the loop starts, so reparenting or
            // destroying children inside a foreach still visits every child that was there at the
            // start. Unity's enumerator instead reads the live child list by index, so there,
            // detaching children while looping skips some of them.
            return _children.ToArray().GetEnumerator();
        }
        #endregion

        #region Space
        private Vector3 _localPosition = Vector3.zero;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;
        private Vector3 _capturedPosition;
        private Quaternion _capturedRotation;
        private Vector3 _capturedScale;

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

        public Vector3 localScale
        {
            get { return _localScale; }
            set { _localScale = value; }
        }

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        /// <summary>The world scale, ignoring the skew that rotated non-uniform scales give (as Unity's).</summary>
        public Vector3 lossyScale
        {
            get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return _localRotation.eulerAngles; }
            set { _localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
            set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        /// <summary>A point from this transform's local space to world space (through every parent).</summary>
        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = _localRotation * Vector3.Scale(_localScale, point) + _localPosition;
            return _parent == null ? p : _parent.TransformPoint(p);
        }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return TransformPoint(new Vector3(x, y, z));
        }

        /// <summary>A point from world space to this transform's local space.</summary>
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = _parent == null ? point : _parent.InverseTransformPoint(point);
            p = Quaternion.Inverse(_localRotation) * (p - _localPosition);
            return new Vector3(SafeDivide(p.x, _localScale.x), SafeDivide(p.y, _localScale.y), SafeDivide(p.z, _localScale.z));
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        private static float SafeDivide(float value, float divisor)
        {
            return divisor == 0f ? 0f : value / divisor;
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                _localRotation = _localRotation * turn;
            }
            else
            {
                rotation = turn * rotation;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self)
            {
                _localRotation = _localRotation * turn;
            }
            else
            {
                rotation = turn * rotation;
            }
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
        }

        /// <summary>SetParent: notes the world pose before the parent changes.</summary>
        private void CaptureWorld(bool bWorldPositionStays)
        {
            if (bWorldPositionStays)
            {
                _capturedPosition = position;
                _capturedRotation = rotation;
                _capturedScale = lossyScale;
            }
        }

        /// <summary>SetParent: with worldPositionStays, the local values change so that the world pose stays.</summary>
        private void RestoreWorld(bool bWorldPositionStays)
        {
            if (!bWorldPositionStays)
            {
                return;
            }
            position = _capturedPosition;
            rotation = _capturedRotation;
            Vector3 parentScale = _parent == null ? Vector3.one : _parent.lossyScale;
            _localScale = new Vector3(SafeDivide(_capturedScale.x, parentScale.x), SafeDivide(_capturedScale.y, parentScale.y),
                SafeDivide(_capturedScale.z, parentScale.z));
        }

        /// <summary>Instantiate: the copy takes the local position, rotation and scale of the original.</summary>
        internal void CopyLocalPoseFrom(Transform source)
        {
            _localPosition = source._localPosition;
            _localRotation = source._localRotation;
            _localScale = source._localScale;
        }

        /// <summary>Instantiate in world space: the copy takes the world pose of the original.</summary>
        internal void CopyWorldPoseFrom(Transform source)
        {
            position = source.position;
            rotation = source.rotation;
        }
        #endregion
    }
}
