using Belsavel.Currency;

namespace Belsavel.Rewards
{
	/// <summary>
	/// A reward described field by field, as its maker fills it in. Items are applied and checked
	/// against storage capacity unless the maker says otherwise.
	/// </summary>
	public class RewardDescriptor : IRewardDescriptor
	{
		public RewardDescriptor()
		{
			ApplyItemReward = true;
			CheckStorageCapacity = true;
		}

		public int Cash { get; set; }
		public int Cash2 { get; set; }
		public int Experience { get; set; }
		public int FavorPoints { get; set; }
		public int Food { get; set; }
		public int Stars { get; set; }
		public int Energy { get; set; }
		public int ItemId { get; set; }
		public int ItemQuantity { get; set; }
		public ICurrencyReward CurrencyReward { get; set; }

		public bool CheckStorageCapacity { get; set; }
		public bool ApplyItemReward { get; set; }

		public int UnlockItemId { get; set; }
		public int UnlockCraftId { get; set; }
		public int UnlockExpansionId { get; set; }
	}
}
