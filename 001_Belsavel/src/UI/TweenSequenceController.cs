/*
 * Plays a list of child tween controllers one after another from a single clip time, giving each
 * child a slice of the timeline in proportion to its duration. The total duration is the sum of
 * the children's durations. Children join or leave through RegisterChild and UnregisterChild.
 * UpdateChildren maps the parent's clip time into each child's local clip time and tracks which
 * child is currently mid-play.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.UI;

namespace Belsavel.UI {
    public class TweenSequenceController : TweenControllerBase {

        [SerializeField]
        private List<TweenControllerBase> _controllers = new List<TweenControllerBase>();

        public UnityEngine.Events.UnityEvent OnActiveTweenControllerChanged = new UnityEngine.Events.UnityEvent();

        /// <summary>
        /// Index of the child whose local time lies strictly between 0 and 1. The setter raises
        /// OnActiveTweenControllerChanged only when the index actually changes.
        /// </summary>
        private int _activeIndex = 0;
        public int ActiveIndex {
            get {
                return _activeIndex;
            }
            private set {
                if( _activeIndex != value ) {
                    _activeIndex = value;
                    OnActiveTweenControllerChanged.Invoke();
                }
            }
        }

        public override float DurationInSeconds {
            get {
                float duration = 0.0f;
                for (var i = 0; i < _controllers.Count; ++i) {
                    duration += _controllers[i].DurationInSeconds;
                }
                return duration;
            }

            set {
                // Intentionally doing nothing, since we cannot set the duration
                // for one tween without also changing the duration for the others.
            }
        }

        public override void RegisterChild(object child) {

            var controller = child as TweenControllerBase;

            if( controller != null ) {
                _controllers.Add( controller );
            }
        }

        public override void UnregisterChild(object child) {

            var controller = child as TweenControllerBase;

            if( controller != null ) {
                _controllers.Remove( controller );
            }
        }

        protected override void UpdateChildren() {
            float previousValue = 0;
            for (var i = 0; i < _controllers.Count; ++i) {
                var controller = _controllers[i];
                // Example: durations 1 and 3 give slices 0.25 and 0.75. At ClipTime 0.5 the first
                // child gets 2 and the second gets (0.5 - 0.25) / 0.75 = 0.33, so index 1 becomes
                // active. Values outside 0 to 1 are passed on unclamped.
                var value = (ClipTime - previousValue) / (controller.DurationInSeconds / DurationInSeconds);
                if (value > 0 && value < 1) {
                    ActiveIndex = i;
                }
                controller.ClipTime = value;
                previousValue += controller.DurationInSeconds / DurationInSeconds;
            }
        }
    }


}
