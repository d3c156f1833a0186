/*
 * Keeps sale item messages and their SaleItem wrappers side by side, with each wrapper holding the
 * same message object as its list entry. RefreshList rebuilds both from a new list, AddSaleItem
 * clears a slot before filling it, and a lookup by slot returns a NullSaleItem when nothing
 * matches.
 */
using System.Collections.Generic;

namespace Belsavel.Game.Trade
{
    public class SaleItemList
    {
        List<SaleItemMessage> _data = new List<SaleItemMessage>();
        List<SaleItem> _saleItems = new List<SaleItem>();

        public SaleItemList()
        {
        }

        protected List<SaleItemMessage> Data
        {
            get
            {
                return _data;
            }
            private set
            {
                _data = value;
            }
        }

        public List<SaleItem> SaleItems
        {
            get
            {
                return _saleItems;
            }
        }

        /// <summary>
        /// Returns the first match in list order, and a new NullSaleItem on each miss.
        /// </summary>
        public ISaleItem SaleItemForSlotIndex(int slotIndex)
        {
            for (int i = 0; i < SaleItems.Count; i++)
            {
                if (SaleItems[i].SlotIndex == slotIndex)
                {
                    return SaleItems[i];
                }
            }
            return new NullSaleItem();
        }

        /// <summary>
        /// Adopts the given list as Data rather than copying it, so later adds and removals also
        /// change the caller's list; null gives an empty list.
        /// </summary>
        public void RefreshList(List<SaleItemMessage> messages)
        {
            SaleItems.Clear();
            if (null != messages)
            {
                Data = messages;
                for (int i = 0; i < messages.Count; i++)
                {
                    _saleItems.Add(new SaleItem(messages[i]));
                }
            }
            else
            {
                Data = new List<SaleItemMessage>();
            }
        }

        /// <summary>
        /// Removes matching entries from both lists so wrappers and messages stay in step.
        /// </summary>
        private void RemoveSaleItemAtSlotIndex(int slotIndex)
        {
            for (int i = 0; i < SaleItems.Count; ++i)
            {
                if (SaleItems[i].SlotIndex == slotIndex)
                {
                    SaleItems.RemoveAt(i);
                }
            }
            for (int i = 0; i < Data.Count; ++i)
            {
                if (Data[i].slotIndex == slotIndex)
                {
                    Data.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Clears the slot first, then appends the new message and its wrapper to the end of both
        /// lists.
        /// </summary>
        public void AddSaleItem(string userId, int itemId, int itemQuantity, int price, int slotIndex, long startTime)
        {
            RemoveSaleItemAtSlotIndex(slotIndex);
            SaleItemMessage newMsg = new SaleItemMessage(userId, itemId, itemQuantity, price, slotIndex, startTime);
            Data.Add(newMsg);
            _saleItems.Add(new SaleItem(newMsg));
        }
    }
}
