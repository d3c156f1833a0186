/*
 * Blends the FontController color from the value it had in Awake toward TargetColor by the raw
 * clip value, keeping whatever alpha is current.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    [RequireComponent(typeof(FontController))]
    public class TweenTextColor : TweenBase
    {
        private FontController _text;
        private Color _defaultColor = Color.white;
        public Color TargetColor = Color.black;

        protected override void Awake()
        {
            base.Awake();
            _text = GetComponent<FontController>();
            _defaultColor = _text.color;
        }

        public override void UpdateTween(float clipTime)
        {
            if (_text == null)
                return;

            // Alpha is preserved so an alpha tween can run alongside; Color.Lerp clamps, so clip
            // values past 1 stay at TargetColor.
            float alpha = _text.color.a;
            Color color = Color.Lerp(_defaultColor, TargetColor, clipTime);
            color.a = alpha;
            _text.color = color;
        }
    }
}
