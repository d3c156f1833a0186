/*
 * Rewarded video ad config backed by the model's config message; its constructor registers it as
 * the active config with RewardedVideoAdsConfigFactory. A placement maps to a reward sequence
 * through Data.placements and Data.sequences. The next entry of a sequence depends on the user's
 * record for it from the user-views store, and the sequence restarts at its first entry after the
 * cooldown. IsPlacementAvailable asks the rewards manager registered for that entry's reward type.
 * GrantRewardsForPlacement advances the user's position and hands the entry to a granter, and
 * ConfigUpdated fires on each data update.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.RewardedVideoAds
{
	public class RewardedVideoAdsConfig : GameContextModel<RewardedVideoAdsConfigMessage>, IRewardedVideoAdsConfig
	{

		public RewardedVideoAdsConfig () : base()
        {
			ConfigUpdated = new S8Event();
			
			// Replaces whatever config the factory held, so the most recently built instance is
			// the active one.
			RewardedVideoAdsConfigFactory.SetRewardedVideoAdsConfig(this);
		}
		
		public S8Event ConfigUpdated { get; set; }
		
		public string AppId 
		{
			get { return (Data != null) ? Data.appId : null; }
		}

		public string SecurityToken 
		{
			get { return (Data != null) ? Data.clientSecurityToken : null; }
		}

		public string UserId 
		{
			get { return (Data != null) ? Data.userId : null; }
		}
			
		public int BucketId 
		{
			get { return (Data != null) ? Data.bucketId : 0; }
		}

		public int ConditionGroupId 
		{
			get { return (Data != null) ? Data.conditionGroupId : 0; }
		}
		
		public List<RewardedVideoAdsLimiterMessage> Limiter
		{
			get 
			{
				// Without limiter data a new empty list is returned on each read, so additions to
				// it are lost.
				if (Data == null || Data.limiter == null)
				{
					return new List<RewardedVideoAdsLimiterMessage>();
				}
				
				return Data.limiter;
			}
		}
		
		/// <summary>
		/// Largest seconds value among limiter entries, or 0 when there are none; limits of 60 and
		/// 300 give 300.
		/// </summary>
		public int MaxInterval ()
		{
			int maxInterval = 0;
			for (int i = 0; i < Limiter.Count; i++)
			{
				maxInterval = Math.Max(Limiter[i].seconds, maxInterval);
			}
			return maxInterval;
		}
		
		public bool IsPlacementAvailable (RewardedVideoAdsPlacement placement)
		{
			RewardedVideoAdsRewardSequenceMessage sequence = SequenceForPlacement(placement);
			if (sequence == null)
			{
				return false;
			}
			
			RewardedVideoAdsRewardSequenceEntryMessage sequenceEntry = NextReward(placement);
			
			// The manager is chosen by the entry's rewardType; unregistered types get the null
			// manager, which refuses.
			IRewardedVideoAdsRewardsManager rewardsManager = RewardedVideoAdsRewardsManagerFactory.GetRewardedVideoAdsRewardsManager(sequenceEntry);
			return (rewardsManager.CanGrantReward(sequenceEntry));
		}

		public void GrantRewardsForPlacement (RewardedVideoAdsPlacement placement, IRewardedVideoAdsRewardsGranter granter)
		{
			RewardedVideoAdsRewardSequenceMessage sequence = SequenceForPlacement(placement);
			
			// A placement without a sequence makes this null, and nothing is granted.
			RewardedVideoAdsRewardSequenceEntryMessage sequenceEntry = NextEntryForSequence(sequence);
			if (sequenceEntry == null)
			{
				return;
			}

			IRewardedVideoAdsUserViews userViews = RewardedVideoAdsUserViewsFactory.GetRewardedVideoAdsUserViews();
			UserRewardedVideoAdsRewardSequenceDataMessage userSequenceViews = userViews.UserViewsForSequence(sequence.sequenceId);
			// A first-time viewer starts from a fresh record.
			if (userSequenceViews == null)
			{
				userSequenceViews = new UserRewardedVideoAdsRewardSequenceDataMessage();
			}
            // The granted entry's index becomes the user's position, so the next NextReward call
            // moves past it.
            userSequenceViews.lastSequenceIndex = sequenceEntry.sequenceIndex;
			// Granting the first entry of the sequence starts a new cooldown window from now,
			// which IsPastCooldown measures from.
			if (userSequenceViews.lastSequenceIndex == sequence.rewards[0].sequenceIndex)
			{
				userSequenceViews.startTimestamp = (int)TimeUtils.Now;
			}

			// With a null granter nothing is granted.
			if (granter != null)
			{
				granter.GrantRewards(sequenceEntry, userSequenceViews, placement, BucketId);
			}
		}

		public RewardedVideoAdsRewardSequenceEntryMessage NextReward (RewardedVideoAdsPlacement placement)
		{
			RewardedVideoAdsRewardSequenceMessage sequence = SequenceForPlacement(placement);
			if (sequence == null)
			{
				return null;
			}
			
			return NextEntryForSequence(sequence);
		}

		private RewardedVideoAdsRewardSequenceMessage SequenceForPlacement (RewardedVideoAdsPlacement placement)
		{
			if (!HasData() ||
			   Data.placements == null || Data.placements.data == null || 
			   Data.sequences == null || Data.sequences.data == null)
			{
				return null;
			}
			
			// The placement's enum value is the key; a placement with no mapping yields null.
			RewardedVideoAdsRewardPlacementToSequenceMessage placementToSequence = Data.placements.data.GetValueOrDefault((int)placement);
			if (placementToSequence == null)
			{
				
				return null;
			}
			
			// A sequenceId missing from the sequences data also yields null.
			return Data.sequences.data.GetValueOrDefault(placementToSequence.sequenceId);
		}
		
		/// <summary>
		/// Picks the first entry whose index is above the user's last one. With indices 0, 1, 2 and
		/// lastSequenceIndex 1 it returns index 2. With lastSequenceIndex 2 nothing is greater, so
		/// the last entry is returned again until the cooldown restarts the sequence.
		/// </summary>
		private RewardedVideoAdsRewardSequenceEntryMessage NextEntryForSequence (RewardedVideoAdsRewardSequenceMessage sequence)
		{
			if (sequence == null || sequence.rewards.Count < 1)
			{
				return null;
			}

			IRewardedVideoAdsUserViews userViews = RewardedVideoAdsUserViewsFactory.GetRewardedVideoAdsUserViews();
			UserRewardedVideoAdsRewardSequenceDataMessage userSequenceViews = userViews.UserViewsForSequence(sequence.sequenceId);
			// IsPastCooldown is true for a missing record, so in that case the first entry is
			// returned and the loop below only runs with a record present.
			if (IsPastCooldown(userSequenceViews, sequence))
			{
				return sequence.rewards[0];
			}
			
			for (int i = 0; i < sequence.rewards.Count; i++)
			{
                RewardedVideoAdsRewardSequenceEntryMessage sequenceEntry = sequence.rewards[i];
                if (userSequenceViews == null && sequenceEntry.sequenceIndex > 0
                    || sequenceEntry.sequenceIndex > userSequenceViews.lastSequenceIndex)
				{
					return sequenceEntry;
				}
			}
			
			return sequence.rewards[sequence.rewards.Count - 1];
		}

		/// <summary>
		/// A missing record or a zero start time counts as past cooldown; otherwise, with
		/// startTimestamp 1000 and cooldown 3600, it becomes true only once TimeUtils.Now exceeds
		/// 4600.
		/// </summary>
		private bool IsPastCooldown (UserRewardedVideoAdsRewardSequenceDataMessage userViews, RewardedVideoAdsRewardSequenceMessage sequence)
		{
			if (userViews == null)
			{
				return true;
			}		
			
			if (userViews.startTimestamp == 0)
			{
				return true;
			}

			if (userViews.startTimestamp + sequence.cooldown < TimeUtils.Now)
			{
				return true;
			}

			return false;
		}
        
		/// <summary>
		/// Notifies ConfigUpdated listeners after each new config message.
		/// </summary>
		protected override void HandleDataUpdated (RewardedVideoAdsConfigMessage data)
		{
			ConfigUpdated.Invoke();
		}
	}
}
