using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Game;
using Belsavel.InputHandling;

namespace Belsavel.Rewards
{
	/// <summary>
	/// Puts rewards on the board for the player to collect: each reward of a descriptor becomes an
	/// InteractiveReward at the position the position finder gives, which is collected when tapped
	/// or, if set, after the auto-collect duration.
	/// </summary>
	public class InteractiveRewardManager : Singleton<InteractiveRewardManager>
	{
		public IInteractiveRewardPositionFinder positionFinder;

		/// <summary>
		/// Seconds after which a reward collects itself; zero or less waits for a tap.
		/// </summary>
		public float interactiveRewardAutoCollectDuration;

		private readonly List<InteractiveReward> _rewards = new List<InteractiveReward>();

		/// <summary>
		/// PRE_COLLECT credits each reward now and shows it only once collected; ON_COLLECT credits it
		/// when collected; NEVER shows it without crediting it. The callback runs once every
		/// reward of the descriptor has been collected.
		/// </summary>
		public void Show(IRewardDescriptor descriptor, Vector3 position, RewardApplyType applyType, Action callback)
		{
			List<IReward> rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(descriptor);
			int remaining = rewards.Count;
			if (remaining == 0)
			{
				if (callback != null)
				{
					callback();
				}
				return;
			}

			foreach (IReward reward in rewards)
			{
				if (applyType == RewardApplyType.PRE_COLLECT)
				{
					reward.Apply();
					reward.RemoveFromDisplayValue();
				}

				Vector3 rewardPosition = position;
				if (positionFinder != null)
				{
					rewardPosition = positionFinder.PositionForReward(reward, new Rect(position.x, position.z, 0f, 0f));
				}

				GameObject rewardObject = new GameObject("InteractiveReward");
				rewardObject.transform.position = rewardPosition;
				// Taps on the object reach the reward's OnObjectTapEnded.
				rewardObject.AddComponent<TappableObject>();
				InteractiveReward interactiveReward = rewardObject.AddComponent<InteractiveReward>();
				interactiveReward.Init(reward, applyType, interactiveRewardAutoCollectDuration, () =>
				{
					remaining--;
					if (remaining == 0 && callback != null)
					{
						callback();
					}
				});
				_rewards.Add(interactiveReward);
			}
		}

		public void CollectAllInteractiveRewards()
		{
			foreach (InteractiveReward reward in _rewards.ToArray())
			{
				reward.Collect();
			}
		}

		internal void RewardCollected(InteractiveReward reward)
		{
			_rewards.Remove(reward);
		}

		internal IEnumerable<InteractiveReward> Rewards
		{
			get { return _rewards; }
		}
	}
}
