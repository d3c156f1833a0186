using Belsavel.CellBoard;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Rewards;

namespace Belsavel.Game
{
    /// <summary>
    /// An item reward of the app: it is shown in the HUD value its item counts toward (permits,
    /// the world event item, repair order set items or its storage), and it tells whether it can
    /// be, and was, put into storage.
    /// </summary>
    public class AppItemReward : ItemReward
    {
        private bool _wasApplied;

        public AppItemReward(int itemId, int quantity, bool applyItemReward, bool checkStorageCapacity)
            : base(itemId, quantity, applyItemReward, checkStorageCapacity)
        {
        }

        /// <summary>
        /// False when the reward is not to be applied, or storage has no room for it and room is
        /// checked.
        /// </summary>
        public bool CanApply()
        {
            if (!_applyItemReward)
            {
                return false;
            }
            return !_checkStorageCapacity || BoardStorageManager.Instance.CanStoreBoardItem(_itemId, _itemQuantity);
        }

        public bool WasApplied()
        {
            return _wasApplied;
        }

        public override void Apply()
        {
            base.Apply();
            _wasApplied = _applyItemReward;
        }

        public override string DisplayValueKey()
        {
            IAppItem item = ItemFactory.LoadById<IAppItem>(_itemId);
            if (!item.IsValid())
            {
                return string.Empty;
            }
            if (item.IsPermit)
            {
                return AppDisplayValueManager.GetKeyForPermit(item.SubCategory);
            }
            if (this.IsWorldEventReward())
            {
                return AppDisplayValueManager.kEventItemKey;
            }
            if (item.IsRepairOrderSetRepeatableItem)
            {
                return AppDisplayValueManager.GetKeyForItemId(_itemId);
            }
            return AppDisplayValueManager.GetKeyForStorageType(BoardStorageManager.Instance.GetStorageTypeForItem(_itemId));
        }
    }

    /// <summary>
    /// Mastery stars earned, shown in the HUD's mastery star value. The stars themselves are
    /// earned by the business model, so the reward is shown, not applied.
    /// </summary>
    public class AppStarsReward : StarsReward
    {
        public AppStarsReward(int stars) : base(stars)
        {
        }

        public override string DisplayValueKey()
        {
            return AppDisplayValueManager.kMasteryStarsKey;
        }
    }

    /// <summary>
    /// The app's unlock of an item, which AppRewardFactory puts in place of the default one.
    /// </summary>
    public class AppUnlockItemReward : UnlockItemReward
    {
        public AppUnlockItemReward(int itemId) : base(itemId)
        {
        }
    }
}
