/*
 * Read-only contents of a reward: amounts of several resources, an item id with quantity, a
 * currency reward, item, craft and expansion unlock ids, and the flags CheckStorageCapacity and
 * ApplyItemReward.
 */
using Belsavel.Currency;

namespace Belsavel.Rewards {
	public interface IRewardDescriptor {
		int Cash { get; }
		int Cash2 { get; }
		int Experience { get; }
		int FavorPoints { get; }
		int Food { get; }
		int Stars { get; }
		int Energy { get; }
		int ItemId { get; }
		int ItemQuantity { get; }
		ICurrencyReward CurrencyReward { get; }

		bool CheckStorageCapacity {get;}
		bool ApplyItemReward {get;}

		int UnlockItemId{ get; }
		int UnlockCraftId{ get; }
		int UnlockExpansionId{ get; }
	}
}
