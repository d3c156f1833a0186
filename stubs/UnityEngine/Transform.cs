// Stands in for the Unity engine: the transform hierarchy, local values composed into world ones.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> Children = new List<Transform>();
        Transform _parent;
        Vector3 _localPosition, _localScale = Vector3.one;
        Quaternion _localRotation = Quaternion.identity;

        internal Transform() { }

        public bool hasChanged { get; set; }

        // Marks this transform and those under it, whose world values follow.
        internal void Changed()
        {
            hasChanged = true;
            foreach (Transform child in Children) child.Changed();
        }

        public virtual Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; Changed(); } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; Changed(); } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; Changed(); } }
        public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(localPosition, _localRotation, _localScale);
                return _parent == null ? local : _parent.localToWorldMatrix * local;
            }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = _localRotation * Vector3.Scale(_localScale, p) + localPosition;
            return _parent == null ? local : _parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (_parent != null) p = _parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(_localRotation) * (p - localPosition);
            return new Vector3(Divide(v.x, _localScale.x), Divide(v.y, _localScale.y), Divide(v.z, _localScale.z));
        }

        static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = _localRotation * q;
            else rotation = q * rotation;
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        public Transform parent { get { return _parent; } set { SetParent(value, true); } }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t._parent != null) t = t._parent;
                return t;
            }
        }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        // Moves under parent (keeping the world position, rotation and scale if worldPositionStays),
        // running OnEnable/OnDisable where the move changes the object's activeInHierarchy.
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == _parent) return;
            for (Transform t = parent; t != null; t = t._parent)
                if (t == this) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            SetParentRaw(parent);
            if (parent != null && parent.gameObject._scene != gameObject._scene) gameObject.MoveToScene(parent.gameObject._scene);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                localScale = new Vector3(Divide(scale.x, ps.x), Divide(scale.y, ps.y), Divide(scale.z, ps.z));
            }
            Changed();
            if (was != gameObject.activeInHierarchy) gameObject.OnActiveChanged(!was);
        }

        internal void SetParentRaw(Transform parent)
        {
            if (_parent != null) _parent.Children.Remove(this);
            _parent = parent;
            if (parent != null) parent.Children.Add(this);
        }

        internal virtual void CopyFrom(Transform other)
        {
            _localPosition = other._localPosition;
            _localRotation = other._localRotation;
            _localScale = other._localScale;
        }

        // Puts t in this transform's place in the hierarchy, with its values.
        internal void ReplaceWith(Transform t)
        {
            if (_parent != null)
            {
                _parent.Children[_parent.Children.IndexOf(this)] = t;
                t._parent = _parent;
                _parent = null;
            }
            foreach (Transform c in Children.ToList()) c.SetParentRaw(t);
            t.CopyFrom(this);
        }

        public int childCount { get { return Children.Count; } }
        public Transform GetChild(int index) { return Children[index]; }

        List<Transform> Siblings
        {
            get { return _parent != null ? _parent.Children : null; }
        }

        public int GetSiblingIndex()
        {
            return Siblings != null ? Siblings.IndexOf(this) : gameObject.scene.GetRootGameObjects().ToList().IndexOf(gameObject);
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = Siblings;
            // A root object keeps its place here, while Unity reorders it among its scene's root
            // objects.
            if (list == null) return;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        // A child by name, or a path of names ("a/b/c").
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.Children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t._parent)
                if (t == parent) return true;
            return false;
        }

        /// <summary>
        /// Iterates a copy of the children taken when the loop starts, so reparenting children
        /// inside a foreach still visits each one. Unity's enumerator reads the live child list by
        /// index.
        /// </summary>
        public IEnumerator GetEnumerator() { return Children.ToList().GetEnumerator(); }
    }
}
