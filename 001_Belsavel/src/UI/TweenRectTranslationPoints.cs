/*
 * Moves a RectTransform's anchoredPosition3D between two points along MoveCurve, using the
 * unclamped lerp so curve values outside 0..1 overshoot the endpoints.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class TweenRectTranslationPoints : TweenBase, ITargetable<Vector3>
    {
        public Vector3 StartLocalPosition; // Source local position
        public Vector3 TargetLocalPosition; // End local position
        public AnimationCurve MoveCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);

        private RectTransform _cacheRect;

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

        protected override void Awake()
        {
            base.Awake();
            _cacheRect = GetComponent<RectTransform>();
        }

        public override void UpdateTween(float clipTime)
        {
            base.UpdateTween(clipTime);

            // Start (0,0,0), target (100,0,0) and curve value 1.2 place it at x = 120.
            _cacheRect.anchoredPosition3D = LerpUnclamped(this.StartLocalPosition, this.TargetLocalPosition, this.MoveCurve.Evaluate(clipTime));
		}

    }
}
