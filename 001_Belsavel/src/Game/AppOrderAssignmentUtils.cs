/*
 * Picks which buffered order to assign to an industry subcategory. Each candidate gets a score for
 * how close it is to a desired difficulty, for featured-item promotion, for using items already
 * piled up in board storage, and for differing in items or amounts from orders already active on
 * cells of that industry. The candidates are then ordered best first. A per-industry counter in
 * the shared order-manager variables tracks how many assignments in a row avoided factory locked
 * crafts, and orders needing such crafts are passed over until that counter reaches a configured
 * minimum. GetBestMatchingOrderFromBuffer both reads and updates this counter on every pick.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using System;
using System.Collections.Generic;

namespace Belsavel.Game {
    public class AppOrderAssignmentUtils {
        /// <summary>
        /// Keeps the manager whose order delegates, active orders and buffered-orders system the
        /// scoring reads.
        /// </summary>
        public AppOrderAssignmentUtils(AppOrderManager appOrderManager) {
            AppOrderManager = appOrderManager;
        }

        #region Order related functions

        /// <summary>
        /// Pairs a buffered order with its summed score, so the list can be sorted by score and
        /// then reduced back to plain orders.
        /// </summary>
        private class AppOrderPointsTuple {
            public AppOrder appOrder;
            public int selectionPoints;

            public AppOrderPointsTuple(AppOrder appOrder, int points) {
                this.appOrder = appOrder;
                this.selectionPoints = points;
            }
        };

        // Properties
        public AppOrderManager AppOrderManager { get; private set; }
        /// <summary>
        /// Looked up from the manager on each access rather than stored.
        /// </summary>
        public Belsavel.OrderBoard.OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders> BufferedOrdersSystem { get { return AppOrderManager.GetSystem<Belsavel.OrderBoard.OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders>>(); } }

        //------ Functions
        public AppOrder GetBestMatchingOrderFromBuffer(int industrySubcategory, int desiredDifficulty) {
            AppOrder ret = null;
            // Sorted highest score first. The list is empty when no buffered order belongs to this
            // industry, and then null is returned and nothing is recorded.
            List<AppOrder> orders = GetSortedPotentialMatchingOrders(industrySubcategory, desiredDifficulty);

            if (orders.Count != 0) {
                //select the first order that doesn't use a factory locked craft, if that is not
                //an option use the first order
                if (!CanIncludeFactoryLockedCraftsInOrder(industrySubcategory)) {
                    // Walks the list in score order, so the chosen order is the highest-scoring
                    // one that needs no factory locked craft.
                    for (int i = 0; i < orders.Count; i++) {
                        AppOrder order = orders[i];
                        if (!DoesOrderRequireFactoryLockedCraft(order)) {
                            ret = order;
                            break;
                        }
                    }
                }

                // Reached when locked crafts are allowed or when every candidate needs one; either
                // way the top-scored order wins.
                if (ret == null) {
                    ret = orders[0];
                }

                //we must record this order assignment candidate as the last order assigned
                //in the buffer for the specified industry
                RecordOrderAssignment(ret);
            }

            return ret;
        }

        /// <summary>
        /// Builds the scored candidate list in two passes. The first tallies the requirement hashes
        /// of orders already active on cells of this industry. The second scores each buffered
        /// order of the industry against those tallies.
        /// </summary>
        private List<AppOrder> GetSortedPotentialMatchingOrders(int industry, int desiredDifficulty) {
            //creates a list of orders and points associated with them
            List<AppOrderPointsTuple> orderTuples = new List<AppOrderPointsTuple>();

            //amount of times each item appears in the requirements from active orders
            Dictionary<string, int> activeOrdersItemReqsHashes = new Dictionary<string, int>();

            //amount of times each item amount appears in the requirements from active orders
            Dictionary<string, int> activeOrdersItemReqAmountsHashes = new Dictionary<string, int>();

            IEnumerator<KeyValuePair<ulong, IOrderActionDelegate>> delegatesEnumerator = AppOrderManager.GetOrderActionDelegatesEnumerator();
            // A delegate is skipped when it has no cell, when its cell's item lies in another
            // subcategory, when it holds no active order hash, or when the hash no longer resolves
            // to an active order.
            while (delegatesEnumerator.MoveNext()) {
                AppCell mainCell = delegatesEnumerator.Current.Value.GetCell();
                if (mainCell == null) {
                    continue;
                }

                int itemId = mainCell.AppCellInfo.BaseCell.itemId;
                IAppItem item = ItemFactory.LoadById<IAppItem>(itemId);
                int subCategory = item.SubCategory;

                if (subCategory != industry) {
                    continue;
                }

                String orderHash = delegatesEnumerator.Current.Value.ActiveOrderHash;

                if (string.IsNullOrEmpty(orderHash)) {
                    continue;
                }

                AppOrder order = AppOrderManager.GetActiveOrder(orderHash);
                if (order == null) {
                    continue;
                }

                string itemReqsHash;
                string itemReqAmountsHash;
                // Gives two keys per order, one for which items are required and one for their
                // amounts. Orders with identical requirements share a key, so each count shows how
                // many active orders have those requirements.
                order.GetRequirementsHashes(out itemReqsHash, out itemReqAmountsHash);

                if (!activeOrdersItemReqsHashes.ContainsKey(itemReqsHash)) {
                    activeOrdersItemReqsHashes[itemReqsHash] = 0;
                }

                activeOrdersItemReqsHashes[itemReqsHash]++;

                if (!activeOrdersItemReqAmountsHashes.ContainsKey(itemReqAmountsHash)) {
                    activeOrdersItemReqAmountsHashes[itemReqAmountsHash] = 0;
                }

                activeOrdersItemReqAmountsHashes[itemReqAmountsHash]++;
            }

            //get all orders that match the specified industry
            IEnumerator<AppOrder> bufferIter = BufferedOrdersSystem.GetAllBufferedOrders();
            // Rewinds the enumerator so every buffered order is visited from the start.
            bufferIter.Reset();
            while (bufferIter.MoveNext()) {
                AppOrder order = bufferIter.Current;
                if (order.IndustrySubCategory == industry) {
                    int points = 0;
                    // The difficulty term is never positive; each other term adds its configured
                    // points when its condition holds and zero otherwise.
                    points += GetPointsIfOrderDifficultyMatches(order, desiredDifficulty);
                    points += GetPointsIfOrderIsNewItemPromotion(order);
                    points += GetPointsIfOrderIsStacked(order);
                    points += GetPointsIfOrderHasDifferentItems(order, activeOrdersItemReqsHashes);
                    points += GetPointsIfOrderHasDifferentItemReqAmounts(order, activeOrdersItemReqAmountsHashes);
                    orderTuples.Add(new AppOrderPointsTuple(order, points));
                }
            }

            // sort based on the scores
            orderTuples.Sort(delegate (AppOrderPointsTuple x, AppOrderPointsTuple y) {
                //put the orders with the most points first
                return -x.selectionPoints.CompareTo(y.selectionPoints);
            });

            // get just the orders after sorting them
            List<AppOrder> ret = new List<AppOrder>();
            for (int i = 0; i < orderTuples.Count; i++)
                ret.Add(orderTuples[i].appOrder);
            return ret;
        }

        /// <summary>
        /// The penalty grows with distance from the desired difficulty. For difficulty 5, desired 3
        /// and a configured value of 10, the result is -|2*10| = -20; an exact match gives 0.
        /// </summary>
        private static int GetPointsIfOrderDifficultyMatches(AppOrder order, int desiredDifficulty) {
            int ret = -1 * Math.Abs((order.Difficulty - desiredDifficulty) 
                * GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.orderBoardOrderAssignmentNegativePointsForNonMatchingDifficulty);
            return ret;
        }

        private static int GetPointsIfOrderIsNewItemPromotion(AppOrder order) {
            int ret = 0;
            // Each required item is checked separately, so an order with two featured items rolls
            // the chance twice and can earn the bonus twice.
            for (int i = 0; i < order.ItemRequirements.Count; i++) {
                int itemId = order.ItemRequirements[i].ItemId;
                // When no featured-item map is configured, no item can qualify and the result
                // stays 0.
                if (GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.orderBoardFeaturedCraftItemIds != null) {
                    int duration = -1;
                    if (GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.orderBoardFeaturedCraftItemIds.data.TryGetValue(itemId, out duration)) {
                        // Only featured entries with a positive duration count.
                        if (duration > 0) {
                            // The roll lies between 0 and 1 and is compared directly with the
                            // configured value, so the same order can score differently on each
                            // call.
                            float chance = UnityEngine.Random.Range(0.0f, 1.0f);
                            if (chance <= GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.orderBoardAssignmentNewItemPromotionPriorityChancePercentage) {
                                ret += GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.orderBoardOrderAssignmentPointsForNewItemPromotion;
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Rewards orders that use items held in board storage above the stack value. With a stack
        /// value of 10 and 15 in storage, requiring 12 earns the absorb points and requiring 5 the
        /// not-absorb points. With exactly 10 in storage nothing is added, since the test is
        /// strictly greater.
        /// </summary>
        private static int GetPointsIfOrderIsStacked(AppOrder order) {
            int ret = 0;

            for (int i = 0; i < order.ItemRequirements.Count; i++) {
                int itemId = order.ItemRequirements[i].ItemId;
                int itemAmount = BoardStorageManager.Instance.GetNumberInStorage(itemId);
                if (itemAmount > GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderBoardCraftStackValue) {
                    if (order.ItemRequirements[i].RequiredCount >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderBoardCraftStackValue) {
                        ret += GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.orderBoardOrderAssignmentPointsForStackedAbsorb;
                    }
                    else {
                        ret += GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.orderBoardOrderAssignmentPointsForStackedNotAbsorb;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Awards the configured bonus only when no active order of the industry has the same set
        /// of required items; any match, however many, gives 0.
        /// </summary>
        private static int GetPointsIfOrderHasDifferentItems(AppOrder order, Dictionary<string, int> activeOrdersItemReqsHashes) {
            int ret = 0;
            string itemReqsHash;
            string itemReqCountsHash;
            order.GetRequirementsHashes(out itemReqsHash, out itemReqCountsHash);

            int amountOfOccurances = 0;
            activeOrdersItemReqsHashes.TryGetValue(itemReqsHash, out amountOfOccurances);
            if (amountOfOccurances == 0) {
                ret = GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.orderBoardOrderAssignmentPointsForDifferentItems;
            }

            return ret;
        }

        /// <summary>
        /// Works like the item check but is keyed on the amounts hash, so an order whose amounts
        /// match no active order's can earn this bonus even when it earns none from the item check.
        /// </summary>
        private static int GetPointsIfOrderHasDifferentItemReqAmounts(AppOrder order, Dictionary<string, int> activeOrdersItemReqAmountsHashes) {
            int ret = 0;
            string itemReqsHash;
            string itemReqCountsHash;
            order.GetRequirementsHashes(out itemReqsHash, out itemReqCountsHash);

            int amountOfOccurances = 0;
            activeOrdersItemReqAmountsHashes.TryGetValue(itemReqCountsHash, out amountOfOccurances);
            if (amountOfOccurances == 0) {
                ret = GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.orderBoardOrderAssignmentPointsForDifferentItemAmounts;
            }

            return ret;
        }

        /*
         * implementation to check if an order requires Factory Locked crafts
         */

        //maps an item id to the industry id
        private static Dictionary<int, int> _cachedProductItemToIndustryId = new Dictionary<int, int>();

        /// <summary>
        /// Reports whether any required item is produced by a building whose item needs a higher
        /// city hall level than the player has. The first such requirement returns true at once.
        /// </summary>
        public static bool DoesOrderRequireFactoryLockedCraft(AppOrder order) {
            int cityHallLevel = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
            for (int i = 0; i < order.ItemRequirements.Count; i++) {
                AppOrderRequiredItem requirement = order.ItemRequirements[i];

                //geting industry id
                int industryItemId = 0;
                if (!_cachedProductItemToIndustryId.TryGetValue(requirement.ItemId, out industryItemId)) {
                    //retrieving the GlobalCraftQueue associated with the product
                    List<IGlobalCraftQueueMessage> gcqList = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().GlobalCraftQueueIdForProductItemId(requirement.ItemId);
                    if (gcqList.Count > 0) {
                        //retrieving the entities associated with the GlobalCraftQueue
                        List<AppEntityMessage> entityList = GameContextModel<EntityDictionaryMessage, AppEntityList>.Instance.GetEntitiesWithQueue(gcqList[0].BaseGlobalCraftQueue.id);
                        if (entityList.Count > 0) {
                            //retrieving the cell boards for the entities
                            List<ICellBoardItem> cellBoardItems = CellBoardItemManager.Instance.GetCellBoardItemsWithEntity(entityList[0].BaseEntity.entityId);
                            if (cellBoardItems.Count > 0) {
                                //retrieving the item id for the cell boards
                                industryItemId = cellBoardItems[0].ItemId;

                                _cachedProductItemToIndustryId[requirement.ItemId] = industryItemId;
                            }
                        }
                    }
                }

                // If the lookup chain failed, industryItemId stays 0. When the loaded item is not
                // valid, this requirement is skipped and the remaining requirements are checked.
                IAppItem industryItem = ItemFactory.LoadById<IAppItem>(industryItemId);
                if (!industryItem.IsValid()) {
                    continue;
                }

                if (industryItem.RequiredCityHallLevel > cityHallLevel) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides from the counter that RecordOrderAssignment keeps. With no counter map at all,
        /// locked crafts are allowed. With a map but no entry for the industry, they are forbidden.
        /// Otherwise they are allowed once the counter reaches the minimum buffer; with a minimum
        /// of 3, counters 0 to 2 forbid them and 3 allows them.
        /// </summary>
        private static bool CanIncludeFactoryLockedCraftsInOrder(int industrySubcategory) {
            if (GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.nonFactoryLockedCraftAssignments != null) {
                int amountOfOrdersSinceLastAssigment = 0;
                if ((GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.nonFactoryLockedCraftAssignments.data.TryGetValue(industrySubcategory, out amountOfOrdersSinceLastAssigment))) {
                    if (amountOfOrdersSinceLastAssigment >= GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.factoryLockedCraftAssignmentMinBuffer) {
                        return true;
                    }
                    else {
                        return false;
                    }
                }
                return false;
            }
            return true;
        }

        //counts the orders without factory locked crafts assigned since the last one that had one
        private static void RecordOrderAssignment(AppOrder order) {
            int industryId = order.IndustrySubCategory;

            // Creates the map on first use. From then on, an industry with no entry is treated as
            // forbidding locked crafts until its own first record.
            if (GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.nonFactoryLockedCraftAssignments == null) {
                GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.nonFactoryLockedCraftAssignments = new Core.Protobuf.IntToIntDictionaryMessage();
            }
            int ordersAmountSinceLastAssignment = 0;
            GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.nonFactoryLockedCraftAssignments.data.TryGetValue(industryId, out ordersAmountSinceLastAssignment);

            // An assignment needing a locked craft resets the count to 0, and any other assignment
            // adds one. This also applies when the fallback in GetBestMatchingOrderFromBuffer
            // picked a locked order.
            if (DoesOrderRequireFactoryLockedCraft(order)) {
                ordersAmountSinceLastAssignment = 0;
            }
            else {
                ordersAmountSinceLastAssignment++;
            }

            // Written back into the shared variables message, so the count is kept across calls
            // and instances.
            GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.AppOrderManagerVariablesMessage.nonFactoryLockedCraftAssignments.data[industryId] = ordersAmountSinceLastAssignment;
        }

        #endregion
    }
}
