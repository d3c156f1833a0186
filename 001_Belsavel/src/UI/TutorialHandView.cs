/*
 * Animates a tutorial hand on a Popup. Configure places the hand at the start position, sets up a
 * looping tween toward the target with the given duration and hides the hand through CanvasGroup
 * alpha. If the object is already active, Configure starts playback after the delay; otherwise
 * playback starts when the view begins showing. Cancel stops pending playback and hides the popup.
 */
using System.Collections;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    [RequireComponent(typeof(Popup))]
    public class TutorialHandView : MonoBehaviour, IConfigurable<TutorialHandViewConfig>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        private TweenController _tweenController;
        private TweenRectTranslationPoints _tweenRectTranslationPoints;
        private CanvasGroup _canvasGroup;
        private float _delay;

        /// <summary>
        /// The components are fetched or added here, so Configure depends on Awake having already
        /// run.
        /// </summary>
        private void Awake()
        {
            _tweenController = this.GetOrAddComponent<TweenController>();
            _tweenRectTranslationPoints = this.GetOrAddComponent<TweenRectTranslationPoints>();
            _canvasGroup = this.GetOrAddComponent<CanvasGroup>();
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(TutorialHandViewConfig config)
        {
            transform.localPosition = config.startPosition;
            _tweenRectTranslationPoints.StartLocalPosition = config.startPosition;
            _tweenRectTranslationPoints.TargetLocalPosition = config.targetPosition;

            // The controller is reset before the new duration is set, so a tween from an earlier
            // configuration does not carry over.
            _tweenController.ResetController();
            _tweenController.DurationInSeconds = config.duration;

            _delay = config.delay;

            // The hand stays invisible until PlayAfterDelay sets alpha back to 1.
            _canvasGroup.alpha = 0.0f;

            // Coroutines cannot start on an inactive object, so an inactive view waits for
            // OnViewShowBegin instead.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(PlayAfterDelay(_delay));
            }
        }

        public void OnViewShowBegin(GameObject view)
        {
            StartCoroutine(PlayAfterDelay(_delay));
        }

        public void Cancel()
        {
            // Stopping coroutines first keeps a pending PlayAfterDelay from making the hand
            // visible after it is hidden.
            StopAllCoroutines();
            GetComponent<Popup>().Hide();
        }

        public IEnumerator PlayAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);

            _canvasGroup.alpha = 1.0f;

            _tweenController.Play(TweenControllerBase.TweenStyle.Loop);
        }
    }
}
