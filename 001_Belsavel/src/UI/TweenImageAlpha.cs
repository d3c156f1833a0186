/*
 * Sets the alpha of the Image on the same object from a curve over the clip value, keeping its
 * RGB; does nothing when no Image is present.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    public class TweenImageAlpha : TweenBase
    {
        private Image _cacheImage;
        public AnimationCurve ImageAlphaCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);

        protected override void Awake()
        {
            base.Awake();
            // Cached once here, so an Image added later is not picked up.
            _cacheImage = GetComponent<Image>();
        }

        public override void UpdateTween(float clipTime)
        {
            if (_cacheImage == null)
                return;
            
            Color color = _cacheImage.color;
            color.a = ImageAlphaCurve.Evaluate(clipTime);
            _cacheImage.color = color;
        }
    }
}
