/*
 * Sets local scale from curves, either one curve per axis or one shared curve, each multiplied by
 * Magnitude.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenScale : TweenBase
    {
        public bool TweenXYZ = true;
        public AnimationCurve TweenCurveUniform = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);
        public AnimationCurve TweenCurveX = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);
        public AnimationCurve TweenCurveY = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);
        public AnimationCurve TweenCurveZ = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);
        public float Magnitude = 1f;

        public override void UpdateTween(float clipTime)
        {
            // Every axis is written below, so the previous scale is replaced; curve value 0.5 with
            // Magnitude 2 gives scale 1.
            Vector3 scale = Vector3.zero;
            // TweenXYZ selects the three per-axis curves; otherwise the uniform curve sets all
            // three axes to one value.
            if (this.TweenXYZ)
            {
                scale.x = this.TweenCurveX.Evaluate(clipTime) * Magnitude;
                scale.y = this.TweenCurveY.Evaluate(clipTime) * Magnitude;
                scale.z = this.TweenCurveZ.Evaluate(clipTime) * Magnitude;
            }
            else
            {
                scale.z = scale.y = scale.x = this.TweenCurveUniform.Evaluate(clipTime) * Magnitude;
            }

            this.transform.localScale = scale;
        }
    }
}
