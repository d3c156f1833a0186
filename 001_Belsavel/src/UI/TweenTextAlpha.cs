/*
 * Sets only the alpha of the FontController color on this object from AlphaCurve, keeping its RGB;
 * does nothing when the component is missing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    [RequireComponent(typeof(FontController))]
    public class TweenTextAlpha : TweenBase
    {
        private FontController _text;
        public AnimationCurve AlphaCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);

        protected override void Awake()
        {
            base.Awake();
            _text = GetComponent<FontController>();
        }

        public override void UpdateTween(float clipTime)
        {
            if (_text == null)
                return;

            Color color = _text.color;
            color.a = this.AlphaCurve.Evaluate(clipTime);
            _text.color = color;
        }
    }
}
