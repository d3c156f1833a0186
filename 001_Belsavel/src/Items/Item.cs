/*
 * Item value types built from server messages. NullItem is a shared empty object whose members are
 * all zero or empty. Item holds an id, display fields and a quantity that is run through ItemHooks
 * on every read. ItemQuantity is a plain id/quantity pair that converts back to its message form,
 * and ItemList declares the item-list model for ItemListMessage data.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Items
{
    // The server could give bad item data. When that happens, instead of assertin/exploding,
    // continue operation using Null Object pattern. NullItem lets the code flow normally.
    // The expected course of action is to show an empty slot to the user. No UI element should
    // show or activate whatsoever.
    public class NullItem : IItem
    {
        private static NullItem _instance = null;
    
        /// <summary>
        /// Created on first access and reused afterwards, so callers can compare against
        /// NullItem.Instance by reference.
        /// </summary>
        public static NullItem Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NullItem();
                }
                return _instance;
            }
        }
    
        public int ItemId { get { return 0; } }
        public string ItemKey { get { return "";  } }
        public string Name { get { return ""; } }
        public int Quantity { get { return 0; } }
        public string Icon { get { return "";  } }
        public string LabelReplacement { get { return ""; } }
        public int BonusAmount { get { return 0; } }
    }

    public class Item : IItem
    {
        public Item(int itemId, int quantity)
        {
            ItemId = itemId;
            _quantity = quantity;
        }

        public Item(ItemMessage message)
        {
            // A null message leaves every field at its default: ItemId 0, strings null and
            // quantity 0.
            if (message == null) return;
            ItemId = message.itemId;
            Name = message.name;
            _quantity = message.quantity;
            Icon = message.icon;
            LabelReplacement = message.labelReplacement;
            BonusAmount = message.bonusAmount;
        }

        public int ItemId { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Each read passes the stored quantity and this item through ItemHooks.quantityHooks, so
        /// the result may differ from the value given at construction; the raw value lives only in
        /// _quantity.
        /// </summary>
        public int Quantity
        {
            get
            {
                int quantity = ItemHooks.quantityHooks.Apply(this, _quantity);

                return quantity;
            }
        }

        /// <summary>
        /// The decimal form of ItemId, e.g. 42 gives "42".
        /// </summary>
        public string ItemKey { get { return ItemId.ToString(); } }

        public string Icon { get; private set; }

        public string LabelReplacement { get; private set; }

        private int _quantity = 0;

        public int BonusAmount { get; private set; }
    }

    public class ItemQuantity
    {
        public ItemQuantity(int itemId, int quantity)
        {
            ItemId = itemId;
            Quantity = quantity;
        }

        /// <summary>
        /// Reads message directly, so it must be non-null.
        /// </summary>
        public ItemQuantity(ItemQuantityMessage message)
        {
            Quantity = message.quantity;
            ItemId = message.itemId;
        }

        public int ItemId { get; private set; }

        public int Quantity { get; private set; }

        /// <summary>
        /// Builds a new message from the current pair, the reverse of the ItemQuantityMessage
        /// constructor.
        /// </summary>
        public ItemQuantityMessage MakeItemQuantityMessage()
        {
            return new ItemQuantityMessage(ItemId, Quantity);
        }
    }

    public class ItemList : GameContextModel<ItemListMessage>, IItemList<IItem>
    {
        public ItemList()
        {
        }
 
        public List<IItem> Items { get; private set; }

        public IItem LoadById(int itemId)
        {
            throw new NotImplementedException();
        }

        public bool IsValid(int itemId)
        {
            throw new NotImplementedException();
        }

        protected override void HandleDataUpdated(ItemListMessage data)
        {
        }
    }

} // Belsavel.Items
