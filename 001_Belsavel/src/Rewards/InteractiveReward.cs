using System;
using UnityEngine;
using Belsavel.Game;

namespace Belsavel.Rewards
{
	/// <summary>
	/// A reward lying on the board. Tapping it, or its auto-collect time running out, flies it to
	/// the HUD, crediting it then when it was not credited before. While interactive rewards are
	/// disabled (in other game modes, or while the city hall is open) they are hidden and wait.
	/// </summary>
	public class InteractiveReward : MonoBehaviour
	{
		private static bool _enabled = true;

		private IReward _reward;
		private RewardApplyType _applyType;
		private float _timeLeft;
		private Action _collected;
		private bool _isCollected;

		public static void EnableInteractiveRewards()
		{
			SetEnabled(true);
		}

		public static void DisableInteractiveRewards()
		{
			SetEnabled(false);
		}

		private static void SetEnabled(bool enabled)
		{
			_enabled = enabled;
			if (!InteractiveRewardManager.IsInstantiated())
			{
				return;
			}
			foreach (InteractiveReward reward in InteractiveRewardManager.Instance.Rewards)
			{
				reward.gameObject.SetActive(enabled);
			}
		}

		public void Init(IReward reward, RewardApplyType applyType, float autoCollectDuration, Action collected)
		{
			_reward = reward;
			_applyType = applyType;
			_timeLeft = autoCollectDuration;
			_collected = collected;
			gameObject.SetActive(_enabled);
		}

		void Update()
		{
			if (_timeLeft <= 0f)
			{
				return;
			}
			_timeLeft -= Time.deltaTime;
			if (_timeLeft <= 0f)
			{
				Collect();
			}
		}

		void OnObjectTapEnded()
		{
			Collect();
		}

		public void Collect()
		{
			if (_isCollected)
			{
				return;
			}
			_isCollected = true;

			if (_applyType == RewardApplyType.PRE_COLLECT)
			{
				// Already credited and taken off the display: put back on arrival.
				FlyingObjectManager.Show(_reward, transform.position, RewardApplyType.NEVER, 0f, 10, _reward.AddToDisplayValue);
			}
			else if (_applyType == RewardApplyType.ON_COLLECT)
			{
				FlyingObjectManager.Show(_reward, transform.position, RewardApplyType.PRE_COLLECT);
			}
			else
			{
				FlyingObjectManager.Show(_reward, transform.position, RewardApplyType.NEVER);
			}

			InteractiveRewardManager.Instance.RewardCollected(this);
			if (_collected != null)
			{
				_collected();
			}
			Destroy(gameObject);
		}
	}
}
