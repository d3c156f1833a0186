using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Game.WorldEvent;

namespace Belsavel.Rewards
{
	public static class IRewardExtensions
	{
		/// <summary>
		/// Takes the reward's count off the value shown under its display value key, so it can be
		/// added back when the reward is seen arriving. A reward with no key changes nothing.
		/// </summary>
		public static void RemoveFromDisplayValue(this IReward reward)
		{
			string key = reward.DisplayValueKey();
			if (!string.IsNullOrEmpty(key))
			{
				DisplayValueManager.AdjustDisplayValue<int>(key, -reward.Count());
			}
		}

		public static void AddToDisplayValue(this IReward reward)
		{
			string key = reward.DisplayValueKey();
			if (!string.IsNullOrEmpty(key))
			{
				DisplayValueManager.AdjustDisplayValue<int>(key, reward.Count());
			}
		}

		/// <summary>
		/// Merges the rewards that add together (the same currency, the same item) into one each,
		/// in the order they first appear; the others are kept as they are.
		/// </summary>
		public static List<T> CombineRewards<T>(this List<T> rewards) where T : class, IReward
		{
			List<T> combined = new List<T>();
			foreach (T reward in rewards)
			{
				int index = combined.FindIndex(existing => existing.Add(reward) != null);
				if (index < 0)
				{
					combined.Add(reward);
				}
				else
				{
					combined[index] = combined[index].Add(reward) as T;
				}
			}
			return combined;
		}

		/// <summary>
		/// True for the items of the running world event.
		/// </summary>
		public static bool IsWorldEventReward(this IReward reward)
		{
			ItemReward itemReward = reward as ItemReward;
			if (itemReward == null)
			{
				return false;
			}
			int eventItemId = AppWorldEventManagerFactory.GetAppWorldEventManager().EventItemId;
			return eventItemId > 0 && itemReward.ItemId == eventItemId;
		}
	}
}
