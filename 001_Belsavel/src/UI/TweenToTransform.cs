using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// Snaps the transform of this object to a target transform over time.
    /// </summary>
    public class TweenToTransform : TweenBase
    {
        public Transform StartTransform;    // Object we position from
        public Transform TargetTransform;   // Object we position to
        public bool TweenXYZ;               // Should we operationg on each axis independently?  (For example, allows us to to vector3 of Source.Position to Target.Position.x, with an independently tuned interpolaion (keyframe) curve

        private Vector3 _defaultPos = Vector3.zero;
        private Vector3 _targetPos = Vector3.zero;

        public AnimationCurve MoveCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);
        public AnimationCurve MoveCurveX = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);
        public AnimationCurve MoveCurveY = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);
        public AnimationCurve MoveCurveZ = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);

        /// <summary>
        /// Both endpoints are re-read every update. Without StartTransform the start is this
        /// object's current position, which this method moves, so each update starts from the
        /// previous result. Without TargetTransform the target is the local origin. Both positions
        /// are read in their own parent's local space.
        /// </summary>
        public override void UpdateTween(float clipTime)
        {
            _defaultPos = (bool)this.StartTransform ? this.StartTransform.localPosition : this.transform.localPosition;
            _targetPos = (bool)this.TargetTransform ? this.TargetTransform.localPosition : Vector3.zero;

            if (this.TweenXYZ)
            {
                Vector3 pos = Vector3.zero;
                pos.x = LerpUnclamped(_defaultPos.x, _targetPos.x, this.MoveCurveX.Evaluate(clipTime));
                pos.y = LerpUnclamped(_defaultPos.y, _targetPos.y, this.MoveCurveY.Evaluate(clipTime));
                pos.z = LerpUnclamped(_defaultPos.z, _targetPos.z, this.MoveCurveZ.Evaluate(clipTime));

                this.transform.localPosition = pos;
            }
            else
            {
                this.transform.localPosition = LerpUnclamped(_defaultPos, _targetPos, this.MoveCurve.Evaluate(clipTime));
            }
        }
    }
}
