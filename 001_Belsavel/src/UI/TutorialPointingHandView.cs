/*
 * Pointing-hand popup that tweens between two local positions. Configure places it at the
 * controller's start position and shifts the tween target by that same start position, so the
 * target set on the tween component acts as an offset.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class TutorialPointingHandView : MonoBehaviour
    {
        private TweenRectTranslationPoints _tweenRectTranslationPoints;

        void Awake ()
        {
            // Adds the tween component when the object lacks one, so Configure can always set its
            // positions.
            _tweenRectTranslationPoints = this.GetOrAddComponent<TweenRectTranslationPoints>();
        }

        public void Configure (TutorialPointingHandViewController controller)
        {
            transform.localPosition = controller.StartPosition;
            _tweenRectTranslationPoints.StartLocalPosition = controller.StartPosition;
            // Example: a start of (100,50,0) and a target of (0,30,0) give a target of (100,80,0).
            Vector3 newPosition = controller.StartPosition + _tweenRectTranslationPoints.TargetLocalPosition;
            _tweenRectTranslationPoints.TargetLocalPosition = newPosition;
        }

        public void Dismiss ()
        {
            GetComponent<Popup>().Hide();
        }
    }
}
