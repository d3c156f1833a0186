/*
 * Moves only the local x between StartLocalPosition and an end value picked once in Awake between
 * the min and max, leaving y and z as they are.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class TweenTranslationRandomPointX : TweenBase
    {
        public float StartLocalPosition; // Starting local position
        public float TargetLocalPositionMin; // End local position min value
        public float TargetLocalPositionMax; // End local position max value
        public bool IsDisabled = false;

        public AnimationCurve TranslationCurve = AnimationCurve.Linear(0.1f, 0.1f, 1.0f, 1.0f);

        private float TargetLocalPositionRandom = 0f;

        protected override void Awake()
        {
            base.Awake();

            // Picked once per instance, so every replay reuses the same end value.
            TargetLocalPositionRandom = Random.Range(TargetLocalPositionMin, TargetLocalPositionMax);
        }

        public override void UpdateTween(float clipTime)
        {
            if (IsDisabled)
            {
                return;
            }

            float t = this.TranslationCurve.Evaluate(clipTime);
            Vector3 temp = this.transform.localPosition;
            // Start 0, random end 8 and t = 0.5 give x = 4; values of t outside 0..1 extrapolate.
            temp.x = (1.0f - t) * this.StartLocalPosition + t * TargetLocalPositionRandom;
            this.transform.localPosition = temp;
        }
    }
}
