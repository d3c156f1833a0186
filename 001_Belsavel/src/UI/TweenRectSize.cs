/*
 * Animates a RectTransform's sizeDelta from StartingWidthHeight to TargetWidthHeight, with width
 * and height each following its own curve.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class TweenRectSize : TweenBase, ITargetable<Vector3>
    {
        public Vector2 StartingWidthHeight; // Source width & height values
		public Vector2 TargetWidthHeight;   // Target width & height values
        public AnimationCurve WidthCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);
        public AnimationCurve HeightCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);

        private RectTransform _cacheRect;

        /// <summary>
        /// Source and Target expose the Vector2 fields as Vector3, so reading gives z = 0 and
        /// assigning drops z.
        /// </summary>
        public Vector3 Source
        {
            get { return StartingWidthHeight; }
            set { StartingWidthHeight = value; }
        }

        public Vector3 Target
        {
            get { return TargetWidthHeight; }
            set { TargetWidthHeight = value; }
        }

        protected override void Awake()
        {
            base.Awake();
            _cacheRect = GetComponent<RectTransform>();
        }

        public override void UpdateTween(float clipTime)
        {
            base.UpdateTween(clipTime);

            float clipValue = 0f;
            Vector2 newSize = Vector2.zero;

            clipValue = this.WidthCurve.Evaluate(clipTime);
            // Mathf.Lerp clamps the curve value to 0..1, so an overshooting curve stops at the
            // target; widths 100 to 200 at curve value 0.5 give 150.
            newSize.x = Mathf.Lerp(this.StartingWidthHeight.x, this.TargetWidthHeight.x, clipValue);

            clipValue = this.HeightCurve.Evaluate(clipTime);
            newSize.y = Mathf.Lerp(this.StartingWidthHeight.y, this.TargetWidthHeight.y, clipValue);

            // The size is computed even without a RectTransform but applied only when Awake found
            // one.
            if (_cacheRect != null)
            {
                _cacheRect.sizeDelta = newSize;
            }
        }
    }
}
