using Belsavel.Core;
using Belsavel.Items;

namespace Belsavel.Quests
{
	/// <summary>
	/// Accepts an item matchable with the matcher's item id. When the match is not exact, any item
	/// of the same upgrade chain counts too.
	/// </summary>
	public class ItemMatcher : IRequirementMatcher
	{
		private int _itemId;
		private bool _exactMatch;

		public void SetValueToCompare(int itemId, bool exactMatch)
		{
			_itemId = itemId;
			_exactMatch = exactMatch;
		}

		public bool Matches()
		{
			return Matches(null);
		}

		public bool Matches(IMatchable matchable)
		{
			IItemMatchable itemMatchable = matchable as IItemMatchable;
			if (itemMatchable == null)
			{
				return false;
			}

			if (itemMatchable.ItemId == _itemId)
			{
				return true;
			}

			if (_exactMatch)
			{
				return false;
			}

			int baseItemId = ItemUpgradeManager.Instance.BaseItemId(_itemId);
			return baseItemId > 0 && ItemUpgradeManager.Instance.BaseItemId(itemMatchable.ItemId) == baseItemId;
		}
	}
}
