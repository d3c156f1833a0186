/*
 * A list of construction parts with totals over all of them: Favor cost to buy what is missing,
 * whether anything is missing, whether everything is unlocked, and whether only currency is short.
 * It also provides whole-list GrantAll and SpendAll, change-event building, and append helpers.
 * Parts are always built through ConstructablePartFactory, so currency ids become currency parts.
 * Each total is worked out again from live storage and wallet state on every read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Currency;
using Belsavel.Core.ChangeEvents;

namespace Belsavel.Items
{
    public class ConstructablePartList : List<ConstructablePart>
    {
        private const int kNotFoundIndex = -1;

        public ConstructablePartList() : base() { }
        public ConstructablePartList(int capacity) : base(capacity) { }
        public ConstructablePartList(IEnumerable<ConstructablePart> parts) : base(parts) { }
        
        /// <summary>
        /// Unlike AppendParts, these message-based constructors keep entries whose quantity is 0 or
        /// less.
        /// </summary>
        public ConstructablePartList(IEnumerable<ItemPartMessage> partMessages)
        {
            ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();

            IEnumerator<ItemPartMessage> iter = partMessages.GetEnumerator();
            while (iter.MoveNext())
            {
                ItemPartMessage ipm = iter.Current;
                ConstructablePart part = partFactory.MakeConstructablePart(ipm.partId, ipm.quantity);
                Add(part);
            }
        }

        public ConstructablePartList(IEnumerable<ItemQuantity> itemQuantities)
        {
            ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();

            IEnumerator<ItemQuantity> iter = itemQuantities.GetEnumerator();
            while (iter.MoveNext())
            {
                ItemQuantity iq = iter.Current;
                ConstructablePart part = partFactory.MakeConstructablePart(iq.ItemId, iq.Quantity);
                Add(part);
            }
        }
        
        /// <summary>
        /// Dollar cost in Gems for buying absolutely everything that's missing (ignores what is 
        /// already in your storage)
        /// </summary>
        public int BuyAllCost
        {
            get
            {
                int total = 0;
                foreach (ConstructablePart part in this)
                {   
                    // Only short parts are priced. For example, a part costing 3 Favor each with 2
                    // missing adds 6, and a fully stocked part adds nothing.
                    if (!part.HasEnoughQuantity)
                    {
                        total += part.BuyNowFavorCost;
                    }
                }
                return total;
            }
        }

        /// <summary>
        /// Does the user need parts that he doesn't have?
        /// </summary>
        public bool NeedsParts
        {
            get
            {
                // An empty list needs nothing and returns false.
                foreach (ConstructablePart part in this)
                {
                    if (!part.HasEnoughQuantity)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        
        /// <summary>
        /// This checks whether all parts in the list are unlocked
        /// </summary>
        public bool AllPartsUnlocked
        {
            get
            {
                // An empty list counts as all unlocked.
                foreach (ConstructablePart part in this)
                {
                    if (part.IsUnlocked == false)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// This checks whether only currency parts are missing
        /// </summary>
        public bool NeedsOnlyCurrency
        {
            get
            {
                bool hasMissingCurrency = false;
                bool hasMissingItem = false;
                foreach (ConstructablePart part in this)
                {
                    if (!part.HasEnoughQuantity)
                    {
                        // Despite its name, this flag is set by any short part, currency or not.
                        // It only records that something is missing.
                        hasMissingCurrency = true;

                        if (!part.IsCurrency)
                        {
                            hasMissingItem = true;
                        }
                    }
                }

                // True only when at least one part is short and every short part is a currency.
                // For example, missing coins alone gives true, missing coins plus a plank gives
                // false, and nothing missing gives false.
                return hasMissingCurrency && !hasMissingItem;
            }
        }

        public List<ConstructablePart> GetMissingParts()
        {
            // Returns a new list, so callers may change it without affecting this one.
            var missingParts = new List<ConstructablePart>();
            foreach (ConstructablePart part in this)
            {
                if (!part.HasEnoughQuantity)
                {
                    missingParts.Add(part);
                }
            }
            return missingParts;
        }

        public void GrantAll()
        {
            foreach (ConstructablePart part in this)
            {
                part.GrantAll();
            }
        }
        
        public bool SpendAll()
        {
            foreach (ConstructablePart part in this)
            {
                // Stops at the first part that cannot be spent. Earlier parts in the list have
                // already been taken.
                if (!part.SpendAll())
                {
                    return false;
                }
            }

            return true;
        }

        public void AppendCurrencyPart(CurrencyType type, int quantity)
        {
            // Quantities of 0 or less add no part, and the same holds for every Append helper
            // below.
            if (quantity > 0)
            {
                ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
                ConstructablePart currencyPart = partFactory.MakeConstructablePart(type, quantity);
                Add(currencyPart);
            }
        }

        public void AppendCurrencyPart(CurrencyType type, int quantity, int progress)
        {
            if (quantity > 0)
            {
                ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
                ConstructablePart currencyPart = partFactory.MakeConstructablePartWithProgress(type, quantity, progress);
                Add(currencyPart);
            }
        }

        public void AppendPart(int partId, int quantity)
        {
            if (quantity > 0)
            {
                ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
                ConstructablePart part = partFactory.MakeConstructablePart(partId, quantity);
                Add(part);
            }
        }

        public void AppendPart(int partId, int quantity, int progress)
        {
            if (quantity > 0)
            {
                ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
                ConstructablePart part = partFactory.MakeConstructablePartWithProgress(partId, quantity, progress);
                Add(part);
            }
        }

        public void AppendParts(IEnumerable<ItemPartMessage> partMessages)
        {
            ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
            foreach(var ipm in partMessages)
            {
                if (ipm.quantity > 0)
                {
                    ConstructablePart part = partFactory.MakeConstructablePart(ipm.partId, ipm.quantity);
                    Add(part);
                }
            }
        }
        
        public BuyAllItemsChangeEventMessage CreateBuyAllItemsChangeEventMessage(int source = BuyAllItemsChangeEventSource.UNKNOWN, int targetItemId = 0)
        {
            var buyAllItemsChangeEvent = new BuyAllItemsChangeEventMessage(source);
            buyAllItemsChangeEvent.itemIds = new List<int>();
            buyAllItemsChangeEvent.quantities = new List<int>();

            // targetItemId is only set for positive ids. Otherwise the message keeps whatever
            // default it was constructed with.
            if (targetItemId > 0)
            {
                buyAllItemsChangeEvent.targetItemId = targetItemId;
            }

            // itemIds and quantities are parallel lists with one pair per purchase item. Call this
            // before GrantAll, since a part's purchase list shrinks once its missing quantity has
            // been filled.
            foreach (ConstructablePart part in this)
            {
                foreach (var item in part.PurchaseItemList)
                {
                    buyAllItemsChangeEvent.itemIds.Add(item.ItemId);
                    buyAllItemsChangeEvent.quantities.Add(item.Quantity);
                }
            }
            
            return buyAllItemsChangeEvent;
        }

        public int IndexOfPart(int partId)
        {
            // Linear search that returns the first part with this id, or -1 when none matches.
            for (int i = 0; i < Count; ++i)
            {
                ConstructablePart part = this[i];
                if (part.PartId == partId)
                {
                    return i;
                }
            }

            return kNotFoundIndex;
        }

        public int IndexOfPart(ConstructablePart part)
        {
            // ConstructablePart does not override Equals, so this matches the same instance rather
            // than an equal id.
            return IndexOf(part);
        }
    }
}
