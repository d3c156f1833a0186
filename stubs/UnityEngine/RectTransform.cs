// Stands in for the Unity engine: a transform laid out in its parent's rectangle by anchors, pivot and size.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        Vector2 _anchorMin = new Vector2(0.5f, 0.5f), _anchorMax = new Vector2(0.5f, 0.5f), _pivot = new Vector2(0.5f, 0.5f);
        Vector2 _sizeDelta = new Vector2(100f, 100f), _anchoredPosition;
        float _z;

        internal RectTransform() { }

        public Vector2 anchorMin { get { return _anchorMin; } set { _anchorMin = value; Changed(); } }
        public Vector2 anchorMax { get { return _anchorMax; } set { _anchorMax = value; Changed(); } }
        public Vector2 pivot { get { return _pivot; } set { _pivot = value; Changed(); } }
        public Vector2 sizeDelta { get { return _sizeDelta; } set { _sizeDelta = value; Changed(); } }
        public Vector2 anchoredPosition { get { return _anchoredPosition; } set { _anchoredPosition = value; Changed(); } }

        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(_anchoredPosition.x, _anchoredPosition.y, _z); }
            set { anchoredPosition = value; _z = value.z; }
        }

        // The parent's rectangle (none when the parent is not a RectTransform).
        Rect ParentRect
        {
            get { var p = parent as RectTransform; return p != null ? p.rect : new Rect(); }
        }

        // The point in the parent that anchoredPosition is measured from.
        Vector2 AnchorReference
        {
            get
            {
                Rect pr = ParentRect;
                return new Vector2(pr.x + pr.width * Mathf.Lerp(_anchorMin.x, _anchorMax.x, _pivot.x),
                    pr.y + pr.height * Mathf.Lerp(_anchorMin.y, _anchorMax.y, _pivot.y));
            }
        }

        public override Vector3 localPosition
        {
            get { Vector2 a = AnchorReference; return new Vector3(a.x + _anchoredPosition.x, a.y + _anchoredPosition.y, _z); }
            set { anchoredPosition = (Vector2)value - AnchorReference; _z = value.z; }
        }

        // The rectangle in local space, relative to the pivot.
        public Rect rect
        {
            get
            {
                Rect pr = ParentRect;
                float w = pr.width * (_anchorMax.x - _anchorMin.x) + _sizeDelta.x, h = pr.height * (_anchorMax.y - _anchorMin.y) + _sizeDelta.y;
                return new Rect(-_pivot.x * w, -_pivot.y * h, w, h);
            }
        }

        public Vector2 offsetMin
        {
            get { return _anchoredPosition - Vector2.Scale(_sizeDelta, _pivot); }
            set
            {
                Vector2 d = value - offsetMin;
                sizeDelta = _sizeDelta - d;
                anchoredPosition = _anchoredPosition + Vector2.Scale(d, Vector2.one - _pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return _anchoredPosition + Vector2.Scale(_sizeDelta, Vector2.one - _pivot); }
            set
            {
                Vector2 d = value - offsetMax;
                sizeDelta = _sizeDelta + d;
                anchoredPosition = _anchoredPosition + Vector2.Scale(d, _pivot);
            }
        }

        // Bottom left, top left, top right, bottom right.
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            var rt = other as RectTransform;
            if (rt == null) { localPosition = other.localPosition; return; }
            _anchorMin = rt._anchorMin; _anchorMax = rt._anchorMax; _pivot = rt._pivot;
            _sizeDelta = rt._sizeDelta; _anchoredPosition = rt._anchoredPosition; _z = rt._z;
        }
    }
}
