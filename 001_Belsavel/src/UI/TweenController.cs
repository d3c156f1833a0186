/*
 * Keeps a list of registered tweens and, on each update, rescales its own 0..1 clip time into each
 * child's DelayAnim..EndTime window before calling that child's UpdateTween. Entries are added and
 * removed through TweenBase.ParentController, and a child outside its window is skipped unless it
 * sets AlwaysEvaluate.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenController : TweenControllerBase
    {
        /// <summary>
        /// Destroyed children compare equal to null and are skipped in UpdateChildren rather than
        /// removed from this list.
        /// </summary>
        System.Collections.Generic.List<TweenBase> _tweenChildren = new System.Collections.Generic.List<TweenBase>();
        [SerializeField][UnityEngine.Serialization.FormerlySerializedAs("DurationInSeconds")]
        float _durationInSeconds = 1f;

        public override float DurationInSeconds
        {
            get { return _durationInSeconds; }
            set { _durationInSeconds = value; }
        }

        /// <summary>
        /// Register child for tweening by controller.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public override void RegisterChild(object child)
        {
            TweenBase tweenChild = child as TweenBase;

            if (tweenChild != null)
            {
                _tweenChildren.Add(tweenChild);
            }
        }

        public override void UnregisterChild(object child)
        {
            TweenBase tweenChild = child as TweenBase;

            if (tweenChild != null)
            {
                _tweenChildren.Remove(tweenChild);
            }
        }

        protected override void UpdateChildren()
        {
            float clipValue = 0.0f;
            for(int i=0; i < _tweenChildren.Count; i++)
            {
                TweenBase child = _tweenChildren[i];
                if (child == null)
                    continue;

                // For example, ClipTime 0.5 with DelayAnim 0.25 and EndTime 0.75 gives 0.5, while
                // ClipTime 0.1 gives -0.3; with the defaults 0 and 1 the value equals ClipTime.
                clipValue = (this.ClipTime - child.DelayAnim) / (child.EndTime - child.DelayAnim);
                // Skipping past the end needs EndTime < 1 and skipping before the start needs
                // DelayAnim > 0, so a child with default timing is updated on every call.
                if (!child.AlwaysEvaluate && 
                    ((child.EndTime < 1 && clipValue > 1) ||
                     (child.DelayAnim > 0 && clipValue < 0)))
                    continue;

                child.UpdateTween(clipValue);
            }
        }
    }
}
