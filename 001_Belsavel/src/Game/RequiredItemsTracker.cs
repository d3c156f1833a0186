using System;
using System.Collections.Generic;
using Belsavel.Crafting;
using Belsavel.GlobalCraftQueue;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Required items tracker base class from which specializations can be created.
    /// </summary>
    public class RequiredItemsTracker : IRequiredItemsTracker
    {
        // Cache to save on allocations.
        private Dictionary<int, bool> _isRequiredResultsCache = new Dictionary<int, bool>();
        /// <summary>
        /// Filled from the requirements getter on first use; null means it has to be fetched again.
        /// </summary>
        private Dictionary<int, int> _externalRequirementsCache;

        /// <summary>
        /// These scratch maps are emptied at the start of each remaining-count query; within one
        /// query, every recursive branch uses up the same stock.
        /// </summary>
        private Dictionary<int, int> _numberInStorage = new Dictionary<int, int>();
        private Dictionary<int, int> _numberInQueue = new Dictionary<int, int>();

        private Func<Dictionary<int, int>> _requirementsGetter;
        private Action<Action> _cleaner;
        
        private Func<int, int> _getNumberInStorageDelegate;
        private Func<int, List<ICraftMessage>> _getCraftsRequiringPartDelegate;

        /// <summary>
        /// The registrar gets the cache reset handler so the owner can clear cached results when
        /// the requirements change; Cleanup passes the same handler to the cleaner.
        /// </summary>
        public RequiredItemsTracker(Func<Dictionary<int, int>> requirementsGetter, Action<Action> registrar, Action<Action> cleaner)
        {
            _requirementsGetter = requirementsGetter;
            if(registrar != null)
                registrar(HandleResetCache);
            _cleaner = cleaner;
        }

        #region Test Injectable Properties

        /// <summary>
        /// Gets/sets the get number in storage delegate.
        /// </summary>
        /// <value>The get number in storage delegate.</value>
        public Func<int, int> GetNumberInStorageDelegate
        {
            // Falls back to the board storage singleton when no delegate has been injected.
            get { return _getNumberInStorageDelegate ?? BoardStorageManager.Instance.GetNumberInStorage; }
            set { _getNumberInStorageDelegate = value; }
        }
        
        /// <summary>
        /// Gets/sets the get crafts requiring part delegate.
        /// </summary>
        /// <value>The get crafts requiring part delegate.</value>
        public Func<int, List<ICraftMessage>> GetCraftsRequiringPartDelegate
        {
            get { return _getCraftsRequiringPartDelegate ?? GameContextModel<CraftDictionaryMessage, CraftList>.Instance.GetCraftsRequiringPart; }
            set { _getCraftsRequiringPartDelegate = value; }
        }

        #endregion
        
        #region IResttable implementation

        public void Cleanup()
        {
            if(_cleaner != null)
                _cleaner(HandleResetCache);
        }

        private void HandleResetCache()
        {
            _externalRequirementsCache = null;
            _isRequiredResultsCache.Clear();
        }
        
        #endregion
        
        #region IRequiredItemsTracker implementation

        /// <summary>
        /// Returns whether or not an item is required.
        /// </summary>
        /// <returns><c>true</c>, if required was ised, <c>false</c> otherwise.</returns>
        /// <param name="itemId">Item identifier.</param>
        public bool IsRequired(int itemId)
        {
            // Results are cached per item, including false, until the reset handler runs.
            if(!_isRequiredResultsCache.ContainsKey(itemId))
            {
                // Seeded as false so a lookup with no requirements still yields a cached answer.
                _isRequiredResultsCache[itemId] = false;

                foreach (var requirement in Requirements)
                {
                     int requiredItemId = requirement.Key;
                    
                    if(requiredItemId == itemId || IsRequiredFor(requiredItemId, itemId))
                    {
                        _isRequiredResultsCache[itemId] = true;
                        break;
                    }
                }
            }

            return _isRequiredResultsCache[itemId];
        }

        /// <summary>
        /// Walks upward from the item through every craft that uses it as a part, checking whether
        /// any product chain reaches the required item. The recursion has no visited set, so it
        /// only ends if the craft graph has no cycles.
        /// </summary>
        private bool IsRequiredFor(int requiredItemId, int itemId)
        {
            List<ICraftMessage> __craftMessages = GetCraftsRequiringPartDelegate(itemId);

            for(int i = 0; i < __craftMessages.Count; i++)
            {
                int __productId = __craftMessages[i].BaseCraft.product.itemId;

                // Found a match.
                if(__productId == requiredItemId)
                {
                    return true;
                }
                else
                {
                    if(IsRequiredFor(requiredItemId, __productId))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether or not any amount is remaining for a an item.
        /// </summary>
        /// <returns><c>true</c>, if remaining requirments was hased, <c>false</c> otherwise.</returns>
        /// <param name="itemId">Item identifier.</param>
        public bool HasRemainingRequirements(int itemId)
        {
            return GetRemainingRequiredCount(itemId) > 0;
        }

        /// <summary>
        /// Gets the remaining amount requried of an item.
        /// </summary>
        /// <returns>The remaining count.</returns>
        /// <param name="itemId">Item identifier.</param>
        public int GetRemainingRequiredCount(int itemId)
        {
            // Storage and queue counts are recorded fresh for this query only, so requirements
            // listed earlier use up stock before later ones see it.
            int __requiredAmount = 0;

            _numberInStorage.Clear();
            _numberInQueue.Clear();

            foreach(KeyValuePair<int, int> __requirement in Requirements)
            {
                int __requiredItemId = __requirement.Key;
                int __requiredQuantity = __requirement.Value;
                
                __requiredAmount += GetRequiredAmountRecursive(
                    __requiredItemId, 
                    __requiredQuantity,
                    itemId
                );
            }

            return __requiredAmount;
        }

        /// <summary>
        /// Gets the required amount of an item recursively.
        /// </summary>
        /// <returns>The required amount.</returns>
        /// <param name="requiredItemId">Required item identifier.</param>
        /// <param name="requiredQuantity">Required quantity.</param>
        /// <param name="itemId">Item identifier.</param>
        private int GetRequiredAmountRecursive(int requiredItemId, int requiredQuantity, int itemId)
        {
            // Counts how many of this item are still needed to produce requiredQuantity of the
            // required item, after taking what is in storage and in the queue.
            int __requiredAmount = 0;

            if(itemId != requiredItemId)
            {
                List<ICraftMessage> __craftMessages = GetCraftsRequiringPartDelegate(itemId);

                // Multiple different crafts may need a required item.
                for(int i = 0; i < __craftMessages.Count; i++)
                {
                    ICraftMessage __craftMessage = __craftMessages[i];
                    int __productItemId = __craftMessage.BaseCraft.product.itemId;

                    // Check to see if this craft requires the required product.
                    int __requiredCount = GetRequiredAmountRecursive(
                            requiredItemId, 
                            requiredQuantity, 
                            __productItemId
                        );

                    // This craft requires the required item.
                    if(__requiredCount > 0)
                    {
                        // Calculate how many parts are in order to make batches.
                        int __partsCountForCraft = CalculateRequiredCountForCraft(__craftMessage, itemId);
                        
                        // Each remaining unit of the product needs this many parts. For example, 3
                        // products still needed with 2 of this part per craft means 6 parts.
                        __requiredAmount += __requiredCount * __partsCountForCraft;
                    }
                }
            }
            else
            {
                // This item is the required one, we need to make
                // this many of it.
                __requiredAmount = requiredQuantity;
            }

            // Try to fill as much of this requried amount with items in storage.
            if(!_numberInStorage.ContainsKey(itemId))
            {
                _numberInStorage[itemId] = GetNumberInStorageDelegate(itemId);
            }

            // Takes from storage at most what is needed, and the shared stock goes down so the
            // next branch cannot count the same items. For example, 5 needed with 3 stored leaves
            // 2, and storage drops to 0.
            int __numberFromStorage = Mathf.Min(
                _numberInStorage[itemId],
                __requiredAmount
            );
            
            // Count down from the required amount.
            __requiredAmount -= __numberFromStorage;

            // Count down from the number we have in storage.
            _numberInStorage[itemId] -= __numberFromStorage;

            if(!_numberInQueue.ContainsKey(itemId))
            {
                // Queued crafts of this item count as already on the way and are subtracted after
                // storage.
                _numberInQueue[itemId] = 
                    GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().CraftsQueuedWithProductItemId(itemId);
            }

            // Check crafts currently queued with this item id as product, count it down
            int __amountToUse = Mathf.Min(
                _numberInQueue[itemId],
                __requiredAmount
            );

            __requiredAmount -= __amountToUse;
            _numberInQueue[itemId] -= __amountToUse;

            return __requiredAmount;
        }

        /// <summary>
        /// Gets the required amount of an itemId.
        /// </summary>
        /// <returns>The required amount.</returns>
        /// <param name="itemId">Item identifier.</param>
        public int GetRequiredCount(int itemId)
        {
            // Reports only the items listed directly in the requirements, not the parts needed to
            // make them.
            if(!Requirements.ContainsKey(itemId))
            {
                return 0;
            }
            else
            {
                return Requirements[itemId];
            }
        }
        #endregion
        
        private Dictionary<int, int> Requirements
        {
            get 
            {
                if(_externalRequirementsCache == null)
                {
                    _externalRequirementsCache = _requirementsGetter();                                        
                }

                return _externalRequirementsCache;
            }
        }

        /// <summary>
        /// Returns the number of parts in the craft message with the specified itemId.
        /// </summary>
        /// <returns>The count for craft message.</returns>
        /// <param name="craftMessage">Craft message.</param>
        /// <param name="itemId">Item identifier.</param>
        private int CalculateRequiredCountForCraft(ICraftMessage craftMessage, int itemId)
        {
            // Adds up every part entry for the item, so a craft that lists the same part twice
            // counts both quantities.
            int __partsCount = 0;
            
            for(int i = 0; i < craftMessage.BaseCraft.parts.Count; i++)
            {
                CraftPartMessage __part = craftMessage.BaseCraft.parts[i];
                
                if(__part.itemId == itemId)
                {
                    __partsCount += __part.quantity;
                }
            }
            
            return __partsCount;
        }
    }
}
