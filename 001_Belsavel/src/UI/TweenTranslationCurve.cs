/*
 * Sets local position from a BaseCurve point chosen by remapping the clip value through a timing
 * curve; Source and Target read and write the BaseCurve's own endpoints.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class TweenTranslationCurve : TweenBase, ITargetable<Vector3>
    {
        [SerializeField]
        private BaseCurve _curve;

        [SerializeField]
        private AnimationCurve _timingCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);

        public Vector3 Source
        {
            get { return _curve.Source; }
            set { _curve.Source = value; }
        }

        public Vector3 Target
        {
            get { return _curve.Target; }
            set { _curve.Target = value; }
        }

        protected override void Awake()
        {
            base.Awake();
        }

        public override void UpdateTween(float clipTime)
        {
            if (_curve == null)
                return;

            // Evaluate timing curve to determine our current 'place' in the tween
            float t = this._timingCurve.Evaluate(clipTime);

            // The remapped t goes to GetPoint unchanged, so the timing curve alone sets the pacing
            // along _curve.
            this.transform.localPosition = _curve.GetPoint(t);
        }
    }
}
