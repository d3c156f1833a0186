/*
 * Sets local rotation by lerping Euler angles along RotationCurve, unless IsDisabled.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenRotation : TweenBase
    {
        public Vector3 StartRotation;
        public Vector3 TargetRotation;
        public AnimationCurve RotationCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);
        public bool IsDisabled = false;

        public override void UpdateTween(float clipTime)
        {
            if (IsDisabled)
                return;

            float t = this.RotationCurve.Evaluate(clipTime);
            // Angles interpolate per component, so 0 to 270 on y passes 135 halfway instead of
            // taking the shorter way round; Vector3.Lerp also clamps t to 0..1.
            Vector3 interpolateEulerAngle = Vector3.Lerp(this.StartRotation, this.TargetRotation, t);
            this.transform.localRotation = Quaternion.Euler(interpolateEulerAngle);
        }
    }
}
