using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Currency;
using Belsavel.CellBoard;
using Belsavel.Events;

namespace Belsavel.Items
{
    /// <summary>
    /// One requirement of a buildable item: a part id, how many are needed, and progress already
    /// accumulated outside storage.
    /// </summary>
    public class ConstructablePart
    {
        /// <summary>
        /// Ex) Swingset x 1
        /// </summary>
        protected int _partId;
        
        /// <summary>
        /// Ex) Purple Paint x 1
        /// </summary>
        protected int _quantity;

        /// <summary>
        /// Amount of purple paint available so far
        /// </summary>
        protected int _progress;

        // contructor
        public ConstructablePart(int partId, int quantity, int progress = 0)
        {
            this._partId = partId;
            this._quantity = quantity;
            this._progress = progress;
        }

        /// <summary>
        /// Ex) Purple Paint
        /// </summary>
        public int PartId
        {
            get
            {
                return _partId;
            }
        }

        /// <summary>
        /// Ex) 1
        /// </summary>
        public int QuantityNeeded
        {
            get
            {
                return _quantity;
            }
        }

        public bool HasEnoughQuantity
        {
            get
            {
                // True when storage plus progress covers the need; QuantityMissing is clamped, so
                // this is never negative.
                return QuantityMissing <= 0;
            }
        }

        public int QuantityMissing
        {
            get
            {   
                // Example: need 5, have 2 in storage and 1 progress, so 2 missing; with 7 held the
                // result is 0, not -2.
                return Mathf.Max(0, QuantityNeeded - QuantityTowardProgress);
            }
        }

        /// <summary>
        /// Override this to return true for parts which are currencies 
        /// for celtain special handling
        /// </summary>
        public virtual bool IsCurrency
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Is this part unlocked
        /// </summary>
        public bool IsUnlocked
        {
            get
            {
                // Loads the item on every read; when no item list is registered the result is
                // whatever null object is registered, or null.
                ICellBoardItem constructable = ItemFactory.LoadById<ICellBoardItem>(_partId);
                return constructable.IsUnlocked;
            }
        }

        /// <summary>
        /// Min level at which this part can be used
        /// </summary>
        public int MinLevel
        {
            get
            {
                ICellBoardItem constructable = ItemFactory.LoadById<ICellBoardItem>(_partId);
                return constructable.MinLevel;
            }
        }

        /// <summary>
        /// Ex) 0 if user puts down swingset that needs purple paint, and doesn't have any purple paint in storage.
        ///     The number changes if user drags purple paint into his swingset.
        /// </summary>
        public virtual int QuantityOwned
        {
            get
            {
                return BoardStorageManager.Instance.GetNumberInStorage(_partId);
            }
        }

        /// <summary>
        /// This is the combination of whats available in storage plus what is currently accumulated
        /// in the _progress variable
        /// </summary>
        public virtual int QuantityTowardProgress
        {
            get
            {
                return BoardStorageManager.Instance.GetNumberInStorage(_partId) + _progress;
            }
        }
        
        /// <summary>
        /// Dollar cost in Gems for buying this item (without using what is currently in your storage)
        /// </summary>
        public virtual int BuyNowFavorCost 
        { 
            get 
            {
                ICellBoardItem constructable = ItemFactory.LoadById<ICellBoardItem>(_partId);
                // Cost covers only the missing quantity. Example: favor cost 3 per item with 2
                // missing gives 6.
                return constructable.FavorCost * QuantityMissing;
            } 
        }

        public virtual IEnumerable<IItem> PurchaseItemList
        {
            get
            {
                // An empty list, not null, is returned when nothing is missing.
                List<IItem> purchaseItems = new List<IItem>();
                if (HasEnoughQuantity)
                {
                    return purchaseItems;
                }
                
                Item purchaseItem = new Item(_partId, QuantityMissing);
                purchaseItems.Add(purchaseItem);
                return purchaseItems;
            }
        }

        public virtual void GrantAll()
        {
            // Only the missing amount is stored, so granting twice does not double up once storage
            // covers the need.
            int quantity = QuantityMissing;
            if (quantity > 0)
            {
                // The server is not given the items here; callers report the purchase separately
                // through a change event. Bought parts are stored whatever room is left.
                BoardStorageManager.Instance.StoreBoardItem(PartId, quantity, checkStorageCapacity: false, sendEvent: true);
                EventManager.Broadcast<GainItemEvent>(new GainItemEvent(PartId, quantity));
            }
        }

        public virtual bool SpendAll()
        {
            // Removes the full needed quantity; progress is not consumed or reset here.
            return BoardStorageManager.Instance.UnstoreItem(PartId, QuantityNeeded);
        }
    }
}
