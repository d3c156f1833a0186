/*
 * Moves a Slider's value from Source to Target along a timing curve, doing nothing while no slider
 * is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class TweenSliderValue : TweenBase, ITargetable<float>
    {
        [SerializeField]
        private float _source;

        [SerializeField]
        private Slider _targetSlider;

        [SerializeField]
        private AnimationCurve _timingCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);

        [SerializeField]
        private float _target = 1.0f;

        public float Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public float Target
        {
            get { return _target; }
            set { _target = value; }
        }

        public Slider TargetSlider
        {
            get { return _targetSlider; }
            set { _targetSlider = value; }
        }

        public override void UpdateTween(float clipTime)
        {
            if (_targetSlider == null)
                return;

            // Evaluate timing curve to determine our current 'place' in the tween
            float t = this._timingCurve.Evaluate(clipTime);

            // Evaluate the lerp, and apply to the target slider
            float value = LerpUnclamped(this.Source, this.Target, t);
            // With the unclamped lerp, Source 0, Target 10 and curve value 1.1 give 11; the Slider
            // then applies its own min and max limits.
            _targetSlider.value = value;
        }
    }
}
