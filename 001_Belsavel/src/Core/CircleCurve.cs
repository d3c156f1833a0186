using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Core
{
    /// <summary>
    /// A circle on the ground plane around Center, walked once from 0 to 1, starting on the +x
    /// side and turning towards +z.
    /// </summary>
    public class CircleCurve : BaseCurve
    {
        [SerializeField]
        private float _radius = 1f;

        [SerializeField]
        private Vector3 _center;

        public float Radius
        {
            get { return _radius; }
        }

        public Vector3 Center
        {
            get { return _center; }
            set { _center = value; }
        }

        public override Vector3 GetPoint(float t)
        {
            float angle = 2 * Mathf.PI * t;
            return _center + new Vector3(_radius * Mathf.Cos(angle), 0, _radius * Mathf.Sin(angle));
        }
    }
}
