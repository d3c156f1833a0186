/*
 * Wraps a business cell's message record, fetched by id from the shared board context, and exposes
 * its order and mastery progress as properties computed from that record and the mastery star
 * schedule. Order actions go to the order manager using the active order's hash. A successful full
 * or partial delivery increments the completed count and raises BusinessOrderCompleted. If that
 * order earned stars, it also raises the static star event and upgrades the cell once the business
 * is mastered. The model serves as its own upgrade data source and delegate, allowing the upgrade
 * only when mastered.
 */
using UnityEngine;
using System;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.Game
{
    /// <summary>
    /// Model class representing a behind the scenes look at the business. The data is stored on the 
    /// contained cell, but this Model 
    /// allows the retrieval and setting of bisiness-specific properties. 
    /// </summary>
    public class BusinessModel : ICellBoardItemUpgradeDataSource, ICellBoardItemUpgradeDelegate
    {
        public delegate void BusinessMasteryStarsIncreasedCallback(int starsGained, CellBoard.Cell cell);
        /// <summary>
        /// Initialized with an empty delegate so it can be raised without a null check; being
        /// static, it fires for every business.
        /// </summary>
        static public event BusinessMasteryStarsIncreasedCallback OnBusinessMasteryStarsIncreased = delegate {};

        /// <summary>
        /// Both are invoked directly, so callers must assign them before any successful delivery or
        /// mastery.
        /// </summary>
        public System.Action BusinessMastered;
        public System.Action BusinessOrderCompleted;

        protected ICellMessage _cellMessage;
         
        public BusinessModel(ulong cellId)
        {
            // Looked up once; every later read and write goes through this same reference.
            _cellMessage = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(cellId);
        }

        AppCellMessage AppCellMessage
        {
            get 
            {
                // A hard cast, so a record that is not an AppCellMessage throws here rather than
                // yielding null.
                return (AppCellMessage)_cellMessage;
            }       
        }

        public ulong CellId
        {
            get { return _cellMessage.BaseCell.cellId; }
        }

        public int BusinessSubcategory
        {
            get
            {
                var item = ItemFactory.LoadById<Game.Items.IAppItem>(_cellMessage.BaseCell.itemId);
                return item.SubCategory;
            }
        }

        /// <summary>
        /// Stored on the cell message as a hash, not an object; the getter resolves it through the
        /// order manager on each read and returns null when no hash is stored, and setting null
        /// clears the hash.
        /// </summary>
        public AppOrder ActiveOrder
        {
            get
            {
                if (!String.IsNullOrEmpty(AppCellMessage.activeOrderHash))
                {
                    return S8SystemManager<AppOrderManager>.Instance.GetActiveOrder(AppCellMessage.activeOrderHash);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (value != null)
                {
                    AppCellMessage.activeOrderHash = value.Hash;
                }
                else
                {
                    AppCellMessage.activeOrderHash = null;
                }
            }
        }

        public int NumberOfOrdersCompleted
        {
            get 
            { 
                return AppCellMessage.completedOrders; 
            }
            private set
            {
                AppCellMessage.completedOrders = value; 
            }
        }

        public int MasteryLevel
        {
            get 
            {
                return AppCellMessage.GetMasteryLevel();
            }
        }
		
		/// <summary>
		/// Subtracts the cumulative order count that the schedule lists for the current mastery
		/// level. Example: with 12 orders completed and a schedule entry of 10 for the current
		/// level, this returns 2; with no entry for the level, it returns the full 12.
		/// </summary>
		public int OrdersFulfilledThisLevel
        {
            get 
            {
				if (GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule.ContainsKey(MasteryLevel))
                {
                    int ordersForLastLevel = GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule[MasteryLevel];
                    return NumberOfOrdersCompleted - ordersForLastLevel;
                }
                return NumberOfOrdersCompleted;
            }
        }
		
		/// <summary>
		/// Asks for the orders needed to reach the next level, hence MasteryLevel + 1.
		/// </summary>
		public int OrdersRequiredThisLevel
        {
            get 
            { 
                return MasteryStarUtils.GetAdditionalOrdersForMasteryLevel(MasteryLevel + 1);
            }
        }

        public bool IsMastered
        {
            get 
            { 
                return AppCellMessage.IsMastered();
            }
        }

        /// <summary>
        /// Like SpeedUpCost and the order actions below, this dereferences ActiveOrder, so an
        /// active order must exist.
        /// </summary>
        public int BuyMissingItemsCost
        {
            get
            {
                return S8SystemManager<AppOrderManager>.Instance.GetPartialCompleteFavorCost(ActiveOrder.Hash);
            }
        }

        public int SpeedUpCost(long? time)
        {
            return S8SystemManager<AppOrderManager>.Instance.GetFavorCostToSpeedUpOrder(ActiveOrder.Hash, time);
        }

        /// <summary>
        /// This function will send a complete order message to the logic tier.
        /// </summary>
        /// <returns>If the message was sucessfully sent.</returns>
        public bool DeliverOrder()
        {
            // useAnimals is true while the order being completed is not the last in the schedule.
            // Example: with a schedule maximum of 20 and 18 completed, 19 < 20 gives true; with 19
            // completed, 20 < 20 gives false.
            var useAnimals = (NumberOfOrdersCompleted + 1 < MasteryStarUtils.GetMaxNumberOfOrdersFromMasteryStarsSchedule());
            bool success = S8SystemManager<AppOrderManager>.Instance.CompleteOrder(ActiveOrder.Hash, CellId, false, false, useAnimals);

            if (success)
            {
                OnCompleteOrder();
            }

            return success;
        }
        
        public bool DeliverPartialOrder()
        {
            var useAnimals = (NumberOfOrdersCompleted + 1 < MasteryStarUtils.GetMaxNumberOfOrdersFromMasteryStarsSchedule());
            // Identical to DeliverOrder except that the fourth argument is true, marking the
            // delivery as partial.
            bool success = S8SystemManager<AppOrderManager>.Instance.CompleteOrder(ActiveOrder.Hash, CellId, false, true, useAnimals);

            if (success)
            {
                OnCompleteOrder();
            }

            return success;
        }
        
        public bool DiscardOrder()
        {
            // A discard passes true as the third argument and skips OnCompleteOrder, so the
            // completed count and mastery progress stay unchanged.
            bool success = S8SystemManager<AppOrderManager>.Instance.CompleteOrder(ActiveOrder.Hash, CellId, true, false, true);

            return success;
        }
  
        public bool SpeedUpOrder(long? time)
        {
            bool success = S8SystemManager<AppOrderManager>.Instance.FertilizeCooldownOnOrder(ActiveOrder.Hash, CellId, time);

            return success;
        }

        public bool CanDeliverOrder()
        {
            // ActiveOrder is resolved again on each access, so the order manager can be queried
            // twice here.
            return (ActiveOrder != null && ActiveOrder.CanDeliver() && !IsMastered);
        }

        public bool CanDeliverPartialOrder()
        {
            return (ActiveOrder != null && ActiveOrder.CanDeliverPartialOrder() && !IsMastered);
        }

        private void OnCompleteOrder()
        {
            //Calculate the number of stars earned from order.
            int previousMasteryStars = StarsEarnedForOrder;
            // The stars must be read before the increment, because StarsEarnedForOrder measures
            // the step from the current count to the next; read afterwards, it would give the
            // following order's stars.
            NumberOfOrdersCompleted++;
            
            BusinessOrderCompleted.Invoke();

            // Mastery is checked only when stars were gained, so the upgrade happens on the order
            // that earns the final star.
            if (previousMasteryStars > 0)
            {
                Cell cell = CellRegistry.Instance.GetCellById(CellId);
                OnBusinessMasteryStarsIncreased(previousMasteryStars, cell);

                if (IsMastered)
                {
                    MasterBusiness();
                }
            }
        }

        /// <summary>
        /// The difference in cumulative schedule stars between the current count and one more.
        /// Example: if 9 orders give 2 stars and 10 give 3, then with 9 completed this returns 1.
        /// </summary>
        public int StarsEarnedForOrder
        {
            get
            {
                int currentFulfilled = NumberOfOrdersCompleted;
                int currentStars = MasteryStarUtils.GetMasteryStarsForNumberOfOrdersFromMasteryStarsSchedule(currentFulfilled);
                int masteryStarsForLastOrder = MasteryStarUtils.GetMasteryStarsForNumberOfOrdersFromMasteryStarsSchedule(currentFulfilled+1);
                return masteryStarsForLastOrder - currentStars;
            }
        }
 
        /*
         * ICellBoardItemUpgradeDataSource
         */
        public bool CanUpgrade(Cell cell)
        {
            return IsMastered;
        }

        public int UpgradedItemId(Cell cell)
        {
            // Returns the upgrade manager's next-level item for the cell's current item; the cell
            // argument is not used.
            return ItemUpgradeManager.Instance.NextLevelItem(_cellMessage.BaseCell.itemId).ItemId;
        }

        /*
         * ICellBoardItemUpgradeDelegate Functions
         */
        public void CellItemWillUpgrade(Cell cell)
        {
        }

        public void CellItemUpgraded(Cell cell)
        {

        }

        /// <summary>
        /// Passes this model as both the data source and the delegate for the cell's upgrade, then
        /// raises BusinessMastered after the upgrade call returns.
        /// </summary>
        void MasterBusiness()
        {
            Cell cell = CellRegistry.Instance.GetCellById(_cellMessage.BaseCell.cellId);
            cell.Upgrade(this, this);
            BusinessMastered();
        }
    }
}
