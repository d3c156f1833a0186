/*
 * Moves the world position between StartPosition and TargetPosition along TranslationCurve with
 * the unclamped lerp; IsDisabled leaves the object where it is.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.UI
{
    public class TweenTranslationPositions : TweenBase, ITargetable<Vector3>
    {
        public Vector3 StartPosition; // Starting position
        public Vector3 TargetPosition; // End position
        public bool IsDisabled = false;

        public AnimationCurve TranslationCurve = AnimationCurve.Linear(0.1f, 0.1f, 1.0f, 1.0f);

        public Vector3 Source
        {
            get { return StartPosition; }
            set { StartPosition = value; }
        }

        public Vector3 Target
        {
            get { return TargetPosition; }
            set { TargetPosition = value; }
        }

        public override void UpdateTween(float clipTime)
        {
            base.UpdateTween(clipTime);

            if (IsDisabled)
            {
                return;
            }

            float t = this.TranslationCurve.Evaluate(clipTime);
            // Writes world position, so moving a parent does not shift the path, unlike the tweens
            // that set localPosition.
            this.transform.position = LerpUnclamped(this.StartPosition, this.TargetPosition, t);
        }
    }
}
