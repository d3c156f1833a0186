/*
 * Drives a citizen NPC that delivers rewards from a transient spawn. SetUp starts the
 * call-to-action animation and starts a dismiss timer at zero. SetRewards builds the rewards,
 * applies those that can be applied, keeps all of them for display, and notes whether any are
 * world-event or repair-order-set loot. Those notes pick the prefixed call-to-action state names.
 * HandleUpdate makes the citizen speak after the dismiss time, or at once under autoCollect.
 * HideCTA launches staggered flying objects. ShowFlyingObjects and HandleDespawn share
 * _interactiveRewardGenerated, so display values are restored once per setup.
 */
using UnityEngine;
using System.Collections.Generic;

using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;

using Belsavel.Game;
using Belsavel.Game.WorldEvent;

namespace Belsavel.Game
{
    public class TransientCitizenBehaviour: CitizenBehaviour
    {
        /// <summary>
        /// Set by the factory from the cell under the reward position; it stays 0 when there was no
        /// cell.
        /// </summary>
        int _spawnCellItemId = 0;
        /// <summary>
        /// Holds the built reward objects, so the flying objects and the despawn path reuse the
        /// exact rewards that SetRewards made.
        /// </summary>
        List<IReward> _rewards = new List<IReward>();
        float? _autoCTADismissTimer;
        /// <summary>
        /// These flags are static, so they affect every transient citizen at once; autoDismiss off
        /// stops the timer path entirely.
        /// </summary>
        public static bool autoDismiss = true;
        public static bool autoCollect = false;

        bool _interactiveRewardGenerated = false;
        /// <summary>
        /// Only set to true, in SetRewards; ProcessCTAStateName reads them to choose the animation
        /// variant.
        /// </summary>
        bool _hasWorldEventLoot = false;
        bool _hasRepairOrderSetLoot = false;

        // For public beta we are setting reward directly so user does not need to interact with NPC i.e. tapping it to get the reward
        static RewardApplyType kRewardApplyType = RewardApplyType.NEVER;

        // Setters
        public int SpawnCellItemId
        {
            set {
                _spawnCellItemId = value;
            }
        }

        // Spawning
        public override void SetUp(string prefabName, CitizenArtType npcArtType, CitizenType citizenType, ICitizenTextGenerator citizenTextGenerator, System.Action<GameObject> callback = null)
        {
            base.SetUp(prefabName, npcArtType, citizenType, citizenTextGenerator, callback);
            _autoCTADismissTimer = 0.0f;
            _interactiveRewardGenerated = false;
            // The reward list is cleared on setup so rewards from an earlier use of this behaviour
            // are not shown again.
            _rewards.Clear();
            SetAnimationState(CITIZEN_SHOWING_CTA_STATE_NAME);
        }

        public void SetRewards(List<IRewardDescriptor> rewardDescriptors)
        {
            if (kRewardApplyType != RewardApplyType.NEVER) {
                return;
            }
            
            //we apply rewards here if kRewardApplyType is equal to RewardApplyType.NEVER
            //even if a poor player does not tap on the NPC
            for (int i = 0; i < rewardDescriptors.Count; i ++) {
                IRewardDescriptor rewardDescriptor = rewardDescriptors[i];
                List<IReward> rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(rewardDescriptor);
                for (int j = 0; j < rewards.Count; j ++) {
                    IReward reward = rewards[j];

                    // Special conditions for AppItemReward
                    AppItemReward itemReward = reward as AppItemReward;
                    if (itemReward != null) {
                        // An item reward whose item id has a repair order set entity marks the
                        // citizen as carrying repair order set loot.
                        CellRepairOrderSetEntity repairOrderSet = AppRepairOrderSetManager.Instance.GetOrderSetEntity(itemReward.ItemId);
                        if (repairOrderSet != null) {
                            _hasRepairOrderSetLoot = true;
                        }
                    }

                    // Non-item rewards are always applied; item rewards are applied only when
                    // CanApply allows it. All of them are still added to _rewards and later to the
                    // display.
                    if (itemReward == null || itemReward.CanApply()) {
                        reward.RemoveFromDisplayValue();
                        reward.Apply();
                    }

                    if (reward.IsWorldEventReward()) {
                        _hasWorldEventLoot = true;
                    }
                }
                // Rewards are kept whether or not they were applied.
                _rewards.AddRange(rewards);
            }
            
            // special condition if any reward is for world event, World event NPC specific idle animation needs to be displayed
            if (_hasWorldEventLoot) {
                IAppWorldEventManager worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
                // In this class StopSpeaking also destroys the NPC, so a world-event citizen is
                // removed during SetRewards when the world event is hidden.
                if (!worldEventManager.IsVisible) {
                    // stop speaking since the world event is not visible
                    StopSpeaking();
                }
            }
        }

        /*
        * Behaviour
        */
        protected override void HandleUpdate()
        {
            base.HandleUpdate();
            
            if (autoDismiss && _autoCTADismissTimer != null) {
                _autoCTADismissTimer += Time.deltaTime;
                // With autoCollect, Speak is called on the first update without waiting for the
                // timer threshold.
                if (autoCollect ||
                    _autoCTADismissTimer >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.TransientCitizenAutoCTADismissTime) {
                    Speak();
                }
            }
        }

        /*
        * ICitizen
        */
        public override int ItemId 
        {
            get {
                // Returns the item id of the cell the citizen spawned from, or 0 when there was
                // none.
                return _spawnCellItemId;
            }
        }
        public override void CTATapped(string ctaStateName) 
        {
            base.CTATapped(ctaStateName);

            EventManager.Broadcast<TapOnCitizenEvent>(new TapOnCitizenEvent());
        }
        public override void HideCTA()
        {
            base.HideCTA();
            _autoCTADismissTimer = null;
            ShowFlyingObjects();
        }
        protected override string ProcessCTAStateName(string ctaStateName)
        {
            if (_hasWorldEventLoot) {
                // World-event loot takes precedence over repair-order-set loot. For a state name
                // X, the result is WorldEventX, then RepairOrderSetX, otherwise X unchanged.
                return string.Format("WorldEvent{0}", ctaStateName);
            } else if (_hasRepairOrderSetLoot) {
                return string.Format("RepairOrderSet{0}", ctaStateName);
            }
            return ctaStateName;
        }

        public override void StopSpeaking()
        {
            base.StopSpeaking();
            DestroyNPC();
        }

        protected override void HandleDespawn() 
        {
            if (!_interactiveRewardGenerated) {
                // The rewards that SetRewards stored are reused here, so no new rewards are built.
                for (int i = 0; i < _rewards.Count; i ++) {
                    IReward reward = _rewards[i];
                    reward.AddToDisplayValue();
                }
                _interactiveRewardGenerated = true;
            }
            
            base.HandleDespawn();
        }

        protected override void HandleCellPlacedOnTopOfNPC(Cell cell)
        {
            //tap on NPC to get the reward            
            CTATapped(null);
        }

        /*
        * Private
        */

        void ShowFlyingObjects()
        {
            if (_interactiveRewardGenerated) {
                return;
            }

            for (int i = 0; i < _rewards.Count; i++)
            {
                IReward rewardCopy = _rewards[i];
                IFlyingObjectConfig config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(rewardCopy, this.transform.position);
                // The flights are staggered by 0.2 seconds each: the third reward (i = 2) starts
                // after 0.4 s.
                config.delay = 0.2f * i;
                config.completionCallback = () =>
                {
                    rewardCopy.AddToDisplayValue();
                };
                FlyingObjectViewController.Present(new FlyingObjectViewController(config));
            }

            // The flag is set when the flights start, so a despawn before they land adds no second
            // display value.
            _interactiveRewardGenerated = true;
        }
     }
}
