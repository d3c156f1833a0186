/*
 * Handles a raw goods producer's queued state. On entry it shows a progress bar built from the
 * model's remaining and total time and attaches the active slider behaviour. On exit it dismisses
 * the bar and removes the behaviour. On each animator update it checks whether the model is ready
 * and, if so, notifies the producer of the change.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.GlobalCraftQueue;

namespace Belsavel.Game
{
    public class RawGoodsEntityQueuedStateMachineBehaviour : RawGoodsEntityStateMachineBehaviour
    {
        private ProgressBarViewController _progressBarViewController;

        IGlobalCraftQueueManager _globalCraftQueueManager;
        /// <summary>
        /// Created on first access and cached. This state never reads it itself.
        /// </summary>
        IGlobalCraftQueueManager GlobalCraftQueueManager
        {
            get
            {
                return _globalCraftQueueManager ?? (_globalCraftQueueManager = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager());
            }
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            if(RawGoodsEntityBehaviour.Model.IsReady)
            {
                // Called on every animator update for as long as the model stays ready and the
                // animator remains in this state.
                RawGoodsEntityBehaviour.OnReadyStateChanged();
            }
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            _progressBarViewController = new ProgressBarViewController(RawGoodsEntityBehaviour.gameObject,  RawGoodsEntityBehaviour.Model.TimeRemaining, RawGoodsEntityBehaviour.Model.TotalTime, RawGoodsEntityBehaviour.ProgressBarOffset);
            ProgressBarViewController.PresentViewAtBottomOfHierarchy(_progressBarViewController);

            ContextualCellBehaviour.AddContextualCellBehaviour<RawGoodsActiveSliderViewController>(RawGoodsEntityBehaviour, false);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            if(_progressBarViewController != null)
            {
                _progressBarViewController.Dismiss();
                _progressBarViewController = null;
            }

            ContextualCellBehaviour.RemoveContextualCellBehaviour<RawGoodsActiveSliderViewController>(RawGoodsEntityBehaviour);
        }
    }
}
