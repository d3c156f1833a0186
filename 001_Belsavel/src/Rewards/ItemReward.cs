/*
 * ItemReward grants a quantity of a board item. When its apply flag is set, Apply stores the items
 * in board storage, optionally checking capacity, and then broadcasts a GainItemEvent; with the
 * flag off, Apply does nothing. UnlockItemReward instead unlocks an item's key for the user,
 * counts as 1 and never merges. Both classes load item definitions by id through ItemFactory each
 * time a display method is called.
 */
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.Items;
using Belsavel.Crafting;
using Belsavel.Currency;
using UnityEngine;

namespace Belsavel.Rewards
{
    public class ItemReward : IReward
    {
        /// <summary>
        /// Fields are protected and Apply, DisplayText, DisplayPrefabName and DisplayValueKey are
        /// virtual, so subclasses can read this state and override those steps.
        /// </summary>
        protected int _itemId;
        protected int _itemQuantity;
        protected bool _applyItemReward;
        protected bool _checkStorageCapacity;

        /// <summary>
        /// Shortcut for one item with both flags set to true.
        /// </summary>
        public ItemReward(int itemId) : this(itemId,1,true,true)
        {
        }

        public ItemReward(int itemId, int quantity, bool applyItemReward = true, bool checkStorageCapacity = true)
        {
            this._itemId = itemId;
            this._itemQuantity = quantity;
            this._applyItemReward = applyItemReward;
            this._checkStorageCapacity = checkStorageCapacity; 
        }

        public virtual void Apply()
        {
            // When the flag is false, nothing is stored and no event is broadcast, but the reward
            // still reports its quantity through Count.
            if (_applyItemReward)
            {
                Belsavel.CellBoard.BoardStorageManager.Instance.StoreBoardItem(_itemId, _itemQuantity, this._checkStorageCapacity, true);

                //broadcast a new item event
                Belsavel.Events.EventManager.Broadcast(new Belsavel.Events.GainItemEvent(_itemId, _itemQuantity));
            }
        }

        public IReward Add(IReward otherReward)
        {
            ItemReward casted = otherReward as ItemReward;
            if (casted == null)
            {
                return null;
            }

            // Only the same item id merges, for example item 7 with 2 and item 7 with 3 gives item
            // 7 with 5. The result keeps this reward's flags and ignores the other reward's flags.
            if (casted._itemId != this._itemId)
            {
                return null;
            }

           return new ItemReward(this._itemId, this._itemQuantity + casted._itemQuantity, _applyItemReward, _checkStorageCapacity);
        }

        public string DisplaySpriteName()
        {
            var item = ItemFactory.LoadById<ICellBoardItem>(_itemId);
            string sharedPath = item.Thumbnail;
            return sharedPath;
        }

        public string DisplaySpriteNameLarge { get; set; }

        public string DisplayInteractiveSpriteName()
        {
            var item = ItemFactory.LoadById<ICellBoardItem>(_itemId);
            // A null or empty interactive thumbnail falls back to the regular thumbnail.
            if (string.IsNullOrEmpty(item.InteractiveThumbnail))
                return DisplaySpriteName();

            return item.InteractiveThumbnail;
        }
        
        public virtual string DisplayText()
        {
            IItem item = ItemFactory.LoadById<IItem>(_itemId);
            // An invalid item definition gives an empty string instead of a name and quantity.
            if (item.IsValid())
            {
                return string.Format("{0}: {1}", item.Name, _itemQuantity);
            }
            else
            {
				return string.Empty;
            }
        }

        public virtual string DisplayPrefabName()
        {
            return string.Empty;
        }

		public virtual string DisplayValueKey()
        {
			return string.Empty;
        }

        public int ItemId 
        {
            get { return this._itemId; }
        }

        public int Count()
        {
            return _itemQuantity;
        }

        public string InteractiveSoundName { get; set; }
    }


    /// <summary>
    /// Unlocks an item's key for the user rather than adding copies of the item; it never merges
    /// with other rewards.
    /// </summary>
    public class UnlockItemReward : IReward
    {
        protected int _itemId;

        public UnlockItemReward(int itemId)
        {
            this._itemId = itemId;
        }

        public void Apply()
        {
            IItem item = ItemFactory.LoadById<IItem>(_itemId);
            // An id that does not load as a valid item leaves the user's unlocks unchanged.
            if (item.IsValid())
            {
                GameContextModel<Core.GameContext.IUserInfoMessage, Core.UserInfo>.Instance.UnlockItem(item.ItemKey);
            }
        }

        public IReward Add(IReward otherReward)
        {
            // Always null, so unlock rewards stay separate in merged lists.
            return null;
        }

        public string DisplaySpriteName()
        {
            var item = ItemFactory.LoadById<ICellBoardItem>(_itemId);
            string sharedPath = item.Thumbnail;
            return sharedPath;
           
        }

        public string DisplaySpriteNameLarge { get; set;}

        public string DisplayInteractiveSpriteName()
		{
			return DisplaySpriteName();
		}

        
        public string DisplayText()
        {
            IItem item = ItemFactory.LoadById<IItem>(_itemId);
            return item.Name;
        }

        public virtual string DisplayPrefabName()
        {
            return string.Empty;
        }

		public string DisplayValueKey()
		{
			return string.Empty;
		}

        public int Count()
        {
            // Always 1, because a single unlock is granted.
            return 1;
        }

        public string InteractiveSoundName { get; set; }
    }
}
