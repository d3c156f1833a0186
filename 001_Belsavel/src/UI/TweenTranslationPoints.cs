/*
 * Moves the local position between StartLocalPosition and TargetLocalPosition along
 * TranslationCurve with the unclamped lerp; IsDisabled leaves the object where it is.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.UI
{
    public class TweenTranslationPoints : TweenBase, ITargetable<Vector3>
    {
        public Vector3 StartLocalPosition; // Starting local position
        public Vector3 TargetLocalPosition; // End local position
        public bool IsDisabled = false;

        /// <summary>
        /// With this default the curve returns 0.1 for clip values below 0.1, so the move starts a
        /// tenth of the way along.
        /// </summary>
        public AnimationCurve TranslationCurve = AnimationCurve.Linear(0.1f, 0.1f, 1.0f, 1.0f);

        public Vector3 Source
        {
            get { return StartLocalPosition; }
            set { StartLocalPosition = value; }
        }

        public Vector3 Target
        {
            get { return TargetLocalPosition; }
            set { TargetLocalPosition = value; }
        }

        public override void UpdateTween(float clipTime)
        {
            base.UpdateTween(clipTime);

            if (IsDisabled)
            {
                return;
            }

            float t = this.TranslationCurve.Evaluate(clipTime);
            // Start (0,0,0), target (10,0,0) and t = 0.5 give (5,0,0).
            this.transform.localPosition = LerpUnclamped(this.StartLocalPosition, this.TargetLocalPosition, t);
        }
    }
}
