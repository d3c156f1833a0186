using Belsavel.Core;
using Belsavel.Game;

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
