using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// A behaviour that will rotate the attached component such that it always points
    /// at a target RectTransform. Useful for creating directional arrows that point towards
    /// a component in the UI.
    /// </summary>
    public class RotateTowardsRectTransform : MonoBehaviour
    {
        [SerializeField]
        private RectTransform _target;

        [SerializeField]
        private Belsavel.Core.Direction _forward = Belsavel.Core.Direction.Right;

        /// <summary>
        /// Gets or sets the RectTransform target that this MonoBehvaiour should point towards.
        /// </summary>
        /// <value>The target.</value>
        public RectTransform Target
        {
            get { return _target; }
            set { _target = value; }
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        private void Update()
        {
            if (Target == null)
                return;

            Vector3 diff = Target.position - transform.position;

            // Angle of the target from this object, counterclockwise from +x on the screen plane.
            float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
            switch (_forward)
            {
                // Offsets the angle so the side named by _forward, not the right side, is what
                // points at the target.
                case Belsavel.Core.Direction.Up: angle -= 90; break;
                case Belsavel.Core.Direction.Left: angle += 180; break;
                case Belsavel.Core.Direction.Down: angle += 90; break;
                case Belsavel.Core.Direction.Right: break;
                default: break;
            }
            
            // Rotates about the z axis only, keeping the arrow flat in the UI plane.
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }
}
