/*
 * Drives a citizen NPC that carries timed-order rewards. SetUp starts it in the call-to-action
 * animation and starts a dismiss timer at zero. SetRewards stores the reward descriptors and,
 * because the static apply type is fixed at NEVER, applies them at once. HandleUpdate advances the
 * timer each frame and makes the citizen speak once the configured dismiss time has passed. Hiding
 * the call to action stops the timer and launches flying reward objects, and stopping speech
 * destroys the NPC. ShowFlyingObjects and HandleDespawn share the _interactiveRewardGenerated
 * flag, so only one of them restores the display values after each setup.
 */
using UnityEngine;
using System.Collections.Generic;

using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class TimedOrderCitizenBehaviour: CitizenBehaviour
    {
        /// <summary>
        /// Descriptors are kept so that fresh reward objects can be built from them later, for the
        /// flying objects or on despawn.
        /// </summary>
        private List<IRewardDescriptor> _rewardDescriptors;
        /// <summary>
        /// Counts seconds while the call to action is shown; null means the countdown is off, which
        /// HideCTA sets.
        /// </summary>
        private float? _autoCTADismissTimer;
        private bool _interactiveRewardGenerated = false;

        /*
        * For public beta we are setting reward directly so user does not need to interact with NPC i.e. tapping it to get the reward
        */
        static RewardApplyType kRewardApplyType = RewardApplyType.NEVER;

        /*
        * Spawning
        */
        public override void SetUp(string prefabName, CitizenArtType npcArtType, CitizenType citizenType, ICitizenTextGenerator citizenTextGenerator, System.Action<GameObject> callback = null)
        {
            base.SetUp(prefabName, npcArtType, citizenType, citizenTextGenerator, callback);
            // The timer and the flag are reset here because the same behaviour can be set up
            // again.
            _autoCTADismissTimer = 0.0f;
            _interactiveRewardGenerated = false;
            SetAnimationState(CITIZEN_SHOWING_CTA_STATE_NAME);
        }
        public void SetRewards(List<IRewardDescriptor> rewardDescriptors)
        {
            _rewardDescriptors = rewardDescriptors;

            // Any apply type other than NEVER only stores the descriptors and applies nothing
            // here.
            if (kRewardApplyType != RewardApplyType.NEVER) {
                return;
            }

            //we apply rewards here if kRewardApplyType is equal to RewardApplyType.NEVER
            //even if a poor player does not tap on the NPC
            for (int i = 0; i < _rewardDescriptors.Count; i ++) {
                IRewardDescriptor rewardDescriptor = _rewardDescriptors[i];
                List<IReward> rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(rewardDescriptor);
                for (int j = 0; j < rewards.Count; j ++) {
                    IReward reward = rewards[j];
                    reward.Apply();
                    // Each reward is applied and then taken out of its display value, so the shown
                    // amount lags until a flying object lands or the citizen despawns.
                    reward.RemoveFromDisplayValue();
                }
            }
        }

        /*
        * Behaviour
        */
        protected override void HandleUpdate()
        {
            base.HandleUpdate();

            if (_autoCTADismissTimer != null) {
                _autoCTADismissTimer += Time.deltaTime;
                // The timer is not reset here, so Speak is called on every frame past the
                // threshold until something sets the timer to null, as HideCTA does.
                if (_autoCTADismissTimer >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.TimedOrderSetCitizenAutoCTADismissTime) {
                    Speak();
                }
            }
        }
        public override int ItemId 
        {
            get {
                // Every timed-order citizen reports the same configured item id, wherever it
                // spawned.
                return GameContextModel<AppConstantsMessage, AppConstants>.Instance.TimedOrderSetItemId;
            }
        }

        public override void CTATapped(string ctaStateName) 
        {
            base.CTATapped(ctaStateName);

            // The event is broadcast after the base handling, both for a player tap and for the
            // null-state tap made in HandleCellPlacedOnTopOfNPC.
            EventManager.Broadcast<TapOnCitizenEvent>(new TapOnCitizenEvent());
        }

        public override void HideCTA()
        {
            base.HideCTA();
            // Nulling the timer stops HandleUpdate from calling Speak again.
            _autoCTADismissTimer = null;
            ShowFlyingObjects();
        }
        public override void StopSpeaking()
        {
            base.StopSpeaking();
            DestroyNPC();
        }

        protected override void HandleDespawn() 
        {
            // New reward objects are built from the stored descriptors and only their display
            // values are added, because Apply already ran in SetRewards. This needs SetRewards to
            // have run, since _rewardDescriptors is only assigned there.
            if (!_interactiveRewardGenerated) {
                for (int i = 0; i < _rewardDescriptors.Count; i ++) {
                    List<IReward> rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(_rewardDescriptors[i]);
                    for (int j = 0; j < rewards.Count; j ++) {
                        IReward reward = rewards[j];
                        reward.AddToDisplayValue();
                    }
                }
                _interactiveRewardGenerated = true;
            }
            
            base.HandleDespawn();
        }

        /// <summary>
        /// Placing a cell on top of the NPC counts as a tap on it.
        /// </summary>
        protected override void HandleCellPlacedOnTopOfNPC(Belsavel.CellBoard.Cell cell)
        {
            //tap on NPC to get the reward  
            CTATapped(null);
        }

        /*
        * Private
        */
        void ShowFlyingObjects()
        {
            // If the rewards were already shown, they are not added to the display a second time.
            if (_interactiveRewardGenerated) {
                return;
            }
            
            for (int i = 0; i < _rewardDescriptors.Count; i ++) {
                List<IReward> rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(_rewardDescriptors[i]);
                for (int j = 0; j < rewards.Count; j ++) {
                    // A separate local in each iteration gives each callback its own reward, so
                    // each flying object adds only its own reward's display value when it
                    // finishes.
                    IReward rewardCopy = rewards[j];
                    IFlyingObjectConfig config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(rewardCopy, this.transform.position);
                    config.completionCallback = () => {
                        rewardCopy.AddToDisplayValue();
                    };
                    FlyingObjectViewController.Present(new FlyingObjectViewController(config));
                }
            }
            
            // The flag is set as soon as the flights start, not when they end, so a despawn in the
            // meantime does not add the values again.
            _interactiveRewardGenerated = true;
        }
     }
}
