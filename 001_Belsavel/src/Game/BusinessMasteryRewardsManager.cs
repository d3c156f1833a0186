/*
 * Collects business mastery rewards, applies them at once, and shows them together in one dialog
 * after a fixed delay while screen touches are blocked. ShowRewards turns descriptors into rewards
 * and files them into the crate or permit batch. It then restarts a delayed call to PresentDialog
 * and puts up a touch-eating overlay. When the delay completes, PresentDialog hands both batches
 * to the reward view, starts fresh batches and dismisses the overlay. A scene-change reset drops
 * the pending batches and the overlay and timer references.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel;
using Belsavel.Rewards;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class BusinessMasteryRewardsManager : ISceneChangeResettable
    {
        private static BusinessMasteryRewardsManager _instance = null;
        /// <summary>
        /// Delay in seconds before the dialog appears; the touch blocker is given this plus 0.5, so
        /// 3.0 seconds with 2.5.
        /// </summary>
        private static float kMasteryFlowDuration = 2.5f;

        private BusinessMasteryLootDrops        _rewardCrates = new BusinessMasteryLootDrops();
        private BusinessMasteryLootDrops        _rewardPermits = new BusinessMasteryLootDrops();

        public static BusinessMasteryRewardsManager Instance
        {
            get
            {
                // Created lazily on first access; the constructor registers it for scene-change
                // resets.
                if (_instance == null)
                {
                    _instance = new BusinessMasteryRewardsManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Total pending rewards across both batches; zero means no dialog is due.
        /// </summary>
        private int RewardCount { get { return   _rewardCrates.Count + _rewardPermits.Count; } }

        private CoroutineHelper _startDialogCoroutineHelper;
        private TouchEatingViewController _touchEatingViewController;

        public BusinessMasteryRewardsManager()
        {
            SceneChangeResettableManager.Register(this);
        }

        ~BusinessMasteryRewardsManager()
        {
            SceneChangeResettableManager.Unregister(this);
        }
        
        public void ShowRewards(List<IRewardDescriptor> rewardDescriptors, BusinessMasteryRewardType rewardType)
        {
            List<IReward> rewardList = CreateRewardList(rewardDescriptors);
            if(rewardList.Count > 0)
            {
                // Only MYSTERY_CRATE and PERMIT are queued; rewards of any other type have already
                // been applied by CreateRewardList but are not kept for display.
                if(rewardType == BusinessMasteryRewardType.MYSTERY_CRATE)
                {
                    _rewardCrates.Add(rewardList);
                }
                else if(rewardType == BusinessMasteryRewardType.PERMIT)
                {
                    _rewardPermits.Add(rewardList);
                }
            }

            // Checks the combined total, so even a call with an empty descriptor list restarts the
            // delay while earlier rewards are pending.
            if(RewardCount > 0)
            {
                SetupDialogCoroutine();
                // The overlay is only created when none is up, so calls made during the delay
                // share one overlay.
                SetInteractionEnabled(false);
            }
        }

        private List<IReward> CreateRewardList(List<IRewardDescriptor> rewardDescriptors)
        { 
            List<IReward> rewardList = new List<IReward>();
            // Each descriptor can yield several rewards; all are flattened into one list in order.
            for(int i = 0; i < rewardDescriptors.Count; ++i)
            {
                IRewardDescriptor rewardDescriptor = rewardDescriptors[i];
                List<IReward> rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(rewardDescriptor);
                for(int j = 0; j < rewards.Count; j++)
                {
                    IReward reward = rewards[j];
                    rewardList.Add(reward);
                    
                    // Remove from display value, since we'll add it at the end.
                    reward.RemoveFromDisplayValue();
                    // Rewards take effect here, before the dialog appears.
                    reward.Apply();
                }
            }
            return rewardList;
        }

        private void SetupDialogCoroutine()
        {
            // Stops any running delay before starting a new one, so each ShowRewards call restarts
            // the full 2.5-second wait.
            if(_startDialogCoroutineHelper != null)
            {
                _startDialogCoroutineHelper.Stop();
            }
            _startDialogCoroutineHelper = CoroutineHelper.DoAfterDelay(kMasteryFlowDuration, PresentDialog);
        }
        /// <summary>
        /// Call when the delay of <see cref="kMasteryFlowDuration" /> has passed.
        /// </summary>
        private void PresentDialog(bool coroutineFinished)
        {
            if(!coroutineFinished)
            {
                // The coroutine was stopped
                return;
            }
            // If a scene reset emptied the batches during the delay, nothing is presented and the
            // overlay is left as is.
            if (RewardCount > 0)
            {
                MasteredBusinessRewardViewController rewardVC = new MasteredBusinessRewardViewController(_rewardCrates, _rewardPermits);
                MasteredBusinessRewardViewController.Present(rewardVC, ViewPresentation.Immediate);
                // Since we've now presented it, we don't need to hold these around anymore.
                ClearLists();
                SetInteractionEnabled(true);
            }

            // Drops the finished helper so a later SetupDialogCoroutine has nothing to stop.
            _startDialogCoroutineHelper = null;
        }

        private void ClearLists()
        {
            // Replaces rather than empties the batches, leaving the objects already passed to the
            // view controller unchanged.
            _rewardCrates = new BusinessMasteryLootDrops();
            _rewardPermits = new BusinessMasteryLootDrops();
        }

        #region ISceneChangeResettable members
        public void ResetOnSceneChange()
        {
            ClearLists();
            _touchEatingViewController = null;
            // Only drops references; it neither dismisses the overlay nor stops the delay.
            _startDialogCoroutineHelper = null;
        }
        #endregion
 
        private void SetInteractionEnabled(bool enabled)
        {
            if(enabled)
            {
                // Enable user interaction again
                if(_touchEatingViewController != null)
                {
                    _touchEatingViewController.Dismiss();
                    _touchEatingViewController = null;
                }
            } 
            else
            {
                if(_touchEatingViewController == null)
                {
                    // Disable user interaction
                    _touchEatingViewController = new TouchEatingViewController(TouchEatingViewController.Type.AboveUI, kMasteryFlowDuration + 0.5f, ViewPresentation.Immediate);
                    TouchEatingViewController.Present(_touchEatingViewController);
                }
            }
        }
    }
}
