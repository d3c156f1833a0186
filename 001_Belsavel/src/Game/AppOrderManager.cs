/*
 * Tracks the orders shown on board cells: it keeps one registered order action delegate per cell
 * ID, picks a buffered order for each cell, and completes, discards or speeds up those orders
 * through the base OrderManager. Choosing an order combines the cell's mastery with running counts
 * of active and buffered orders per industry and difficulty, and prefers a scripted first-time
 * order while any remain for the cell's business type. Assignments and completions are recorded as
 * local change events and raise the static OnOrderAssigned and OnOrderCompleted events. When the
 * buffer runs low, a blocking API request refills it, and its callback gives orders to cells that
 * have none.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Events;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.OrderBoard;
using Belsavel.OrderEntityComponentSystem;
using Belsavel.UI;
using System;
using System.Collections.Generic;


namespace Belsavel.Game
{
	#region AppOrderManager

	/// <summary>
	/// Implements a manager that keeps track of order's required items,
	/// rewards, time requirements and other order attributes.
	/// </summary>
	public class AppOrderManager : OrderManager<AppOrder, AppActiveOrdersPerBoard, AppBufferedOrders, AppOrderManager> // Order Entity Component System - Manager
	{
		#region AppOrderManager / Fields

		private const String kFeatureName = "OrderManager";

		/// <summary>
		/// Set by GetOrderToAssignForOrderActionDelegate after each pick, and consumed and cleared
		/// by CheckLowOnBufferedOrders, which then asks the server for more buffered orders.
		/// </summary>
		private bool _isLowOnBufferedOrders = false;
		/// <summary>
		/// Created on first read of the AppOrderAssignmentUtils property, which passes this manager
		/// to its constructor.
		/// </summary>
		public AppOrderAssignmentUtils _appOrderAssignmentUtils; // Lazy initialized

		/// <summary>
		/// Counts of active orders per industry and difficulty, built lazily and then kept current
		/// as orders are swapped in GetOrderToAssignForOrderActionDelegate.
		/// </summary>
		private DifficultySpread _difficultySpread; // Active Order spread
		/// <summary>
		/// Counts of buffered orders per industry and difficulty; set to null when the buffer is
		/// reset so the next read rebuilds it from the buffer.
		/// </summary>
		private DifficultySpread _difficultySpreadInBuffer;
		/// <summary>
		/// Active order counts keyed by difficulty alone, summed over all industries; used to steer
		/// the board toward the ideal difficulty spread.
		/// </summary>
		private Dictionary<int, int> _totalDifficultySpreadAcrossIndustries;

		#endregion


		#region AppOrderManager / Events

		/// <summary>
		/// Both static events start with an empty handler, so they can be invoked without a null
		/// check even when nothing has subscribed.
		/// </summary>
		public static event Action OnOrderAssigned = () => { };
		public static event Action OnOrderCompleted = () => { };

		#endregion


		#region AppOrderManager / Order Action Delegate Registration

		// Map from cell ID to order action delegate
		private Dictionary<UInt64 /* cellId */, IOrderActionDelegate /* orderActionDelegate */> _orderActionDelegatesByCell = new Dictionary<UInt64, IOrderActionDelegate>();

		/// <summary>
		/// Enumerates the registered delegates in the dictionary's own order, the same order used
		/// by the next and previous lookups below.
		/// </summary>
		public IEnumerator<KeyValuePair<UInt64, IOrderActionDelegate>> GetOrderActionDelegatesEnumerator()
		{
			return _orderActionDelegatesByCell.GetEnumerator();
		}

		#endregion


		#region AppOrderManager / Order Assignment Stuff

		/// <summary>
		/// Creates the assignment helper on first use and returns the same instance after that.
		/// </summary>
		public AppOrderAssignmentUtils AppOrderAssignmentUtils
		{
			get
			{
				if (_appOrderAssignmentUtils == null)
				{
					_appOrderAssignmentUtils = new AppOrderAssignmentUtils(this);
				}
				return _appOrderAssignmentUtils;
			}
		}

		/// <summary>
		/// A later registration for the same cell ID replaces the earlier delegate. A cell with no
		/// active order gets one at once, and the first order is always chosen at difficulty 0.
		/// </summary>
		public void RegisterOrderActionDelegate(IOrderActionDelegate orderActionDelegate)
		{
			UInt64 cellId = orderActionDelegate.GetCell().CellId;
			_orderActionDelegatesByCell[cellId] = orderActionDelegate;

			// If the cell doesn't have an active order, then assign the next one immediately.
			if (string.IsNullOrEmpty(orderActionDelegate.ActiveOrderHash))
			{
				bool isFirstTimeUserOrder;
				string firstOrderHashToAssign = GetFirstOrderToAssignForCell(orderActionDelegate, out isFirstTimeUserOrder);
				AssignOrderToCell(orderActionDelegate, firstOrderHashToAssign, isFirstTimeUserOrder);
				// The pick may have set _isLowOnBufferedOrders, so the refill check runs right
				// after the assignment.
				CheckLowOnBufferedOrders();
			}
		}

		public void UnregisterOrderActionDelegate(IOrderActionDelegate orderActionDelegate)
		{
			UInt64 cellId = orderActionDelegate.GetCell().CellId;

			// Make sure we don't remove another cell's order
			if (_orderActionDelegatesByCell.ContainsKey(cellId) && (_orderActionDelegatesByCell[cellId] == orderActionDelegate))
			{
				// The removal happens only when the stored delegate is this exact instance, so a
				// stale delegate cannot remove the one that replaced it for the same cell.
				_orderActionDelegatesByCell.Remove(cellId);
			}
		}

		/// <summary>
		/// Returns the delegate after the current cell in enumeration order and wraps to the first
		/// entry. With keys A, B, C: B gives C and C gives A; with only A registered, A gives null.
		/// An unknown cell ID exhausts the loop, so the first entry is returned.
		/// </summary>
		public IOrderActionDelegate GetNextRegisteredOrderActionDelegate(UInt64 currentCellId)
		{
			var enumerator = _orderActionDelegatesByCell.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Key == currentCellId)
				{
					break;
				}
			}

			if (enumerator.MoveNext())
			{
				return enumerator.Current.Value;
			}
			else
			{
				// Reset to the top
				enumerator = _orderActionDelegatesByCell.GetEnumerator();
				
				// After the loop ran off the end, the enumerator is restarted, and the first entry
				// is returned only when it is not the current cell itself.
				enumerator.MoveNext();
				var firstKey = enumerator.Current.Key;
				if (firstKey != currentCellId)
				{
					return enumerator.Current.Value;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the delegate before the current cell and wraps to the last entry. With keys A,
		/// B, C: B gives A and A gives C; a single entry or an unknown cell ID gives null.
		/// </summary>
		public IOrderActionDelegate  GetPreviousRegisteredOrderActionDelegate(UInt64 currentCellId)
		{
			var enumerator = _orderActionDelegatesByCell.GetEnumerator();
			// Dictionary enumerators are structs, so each assignment takes a copy. This first copy
			// has not yet moved, so its Current is the default pair with a null value, which marks
			// that the match was the first entry.
			var lastEnumerator = enumerator;
			IOrderActionDelegate matchingOrderActionDelegate = null;

			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Key == currentCellId)
				{
					matchingOrderActionDelegate = enumerator.Current.Value;
					break;
				}
				// This copy keeps the enumerator at the entry just before the one the next
				// MoveNext reaches.
				lastEnumerator = enumerator;
			}

			if (matchingOrderActionDelegate != null)
			{
				// A null value here means nothing came before the match, so the search falls
				// through to the wrap case.
				if (lastEnumerator.Current.Value != null)
				{
					return lastEnumerator.Current.Value;
				}
				else
				{
					// Wrap to the bottom column
					var penultimateEnumerator = enumerator;
					// Runs the enumerator on to the end. The copy taken after each successful
					// MoveNext leaves penultimateEnumerator on the final entry.
					while (enumerator.MoveNext())
					{
						penultimateEnumerator = enumerator;
					}
					
					var lastKey = penultimateEnumerator.Current.Key;
					if (lastKey != currentCellId)
					{
						return penultimateEnumerator.Current.Value;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Speeds up the cooldown of an active order. It returns false for an unknown hash;
		/// otherwise it returns the base result.
		/// </summary>
		public bool FertilizeCooldownOnOrder(String orderHash, UInt64 cellId, long? time)
		{
			AppOrder order = GetActiveOrder(orderHash);
			if (order == null)
			{
				return false;
			}

			// A null time means the cooldown is judged at the current time, and that same time is
			// written into the change event.
			if (time == null)
			{
				time = TimeUtils.Now;
			}

			// The base overload calls this callback with the favor it charged. The callback
			// records the change event and, if the cell is still registered, returns its view to
			// the active state.
			return FertilizeCooldownOnOrder(order, time,
				(int favorCost) => {
					// Local change event
					OrderManagerFertilizeCooldownOnOrderChangeEventMessage fertilizeCooldownChangeEvent =new OrderManagerFertilizeCooldownOnOrderChangeEventMessage();
					fertilizeCooldownChangeEvent.Initialize(order.BaseOrder.hash, time.Value, favorCost);
					ChangeEventController.Instance.AddChangeEvent(fertilizeCooldownChangeEvent);

					// Set cell back to active view
					IOrderActionDelegate orderActionDelegate = null;
					if (_orderActionDelegatesByCell.TryGetValue(cellId, out orderActionDelegate))
					{
						orderActionDelegate.SetOrderActive();
					}
				});
		}

		/// <summary>
		/// Submits or discards an active order and can assign its replacement. It returns false for
		/// an unknown hash, a failed purchase of missing items, or a failed delivery. Once those
		/// checks pass, it returns true whatever the base completion does.
		/// </summary>
		public bool CompleteOrder(String orderHash, UInt64 cellId, bool shouldDiscard, bool shouldBuyMissingItems, bool shouldAssignNextOrder)
		{
			AppOrder order = GetActiveOrder(orderHash);
			if (order == null)
			{
				return false;
			}

			IOrderActionDelegate orderActionDelegate = null;
			// The delegate may be missing; then no replacement is chosen and the cell's active
			// hash is left alone.
			_orderActionDelegatesByCell.TryGetValue(cellId, out orderActionDelegate);

			int clientFavorCost = 0;
			// Missing items are bought before delivery, so that delivery can find them. The favor
			// cost is captured only so it can be reported in the change event.
			if ((shouldBuyMissingItems) &&
				(!BuyMissingItemsForOrder(order, (int favorCost) => { clientFavorCost = favorCost; } )))
			{
				return false;
			}

			// A discard skips delivery entirely, so a discarded order gives no items and uses
			// none.
			if (!shouldDiscard)
			{
				if (!DeliverOrder(order, null))
				{
					return false;
				}
			}

			bool isFirstTimeUserOrder = false;

			String nextOrderHash = null;

			// The replacement is chosen before the base completion runs. That choice already moves
			// the difficulty counts from the old order to the new one.
			if (shouldAssignNextOrder && (orderActionDelegate != null))
			{
				nextOrderHash = GetOrderToReplaceOrderAtCell(orderActionDelegate, shouldDiscard, out isFirstTimeUserOrder);
			}

			// The callback gets the newly activated order, or null when none was assigned. It
			// updates the cell, records the change event, and logs any cash reward.
			CompleteOrder(order, nextOrderHash, shouldDiscard, (nextOrder) =>
				          {
					// NOTE: Discards don't trigger
					// changes in reputation, and hence
					// they are not included in
					// orders completed, which affects the
					// reputation.
					if (orderActionDelegate != null)
					{
						if (nextOrder != null)
						{
							orderActionDelegate.ActiveOrderHash = nextOrder.BaseOrder.hash;
						}
						else
						{
							orderActionDelegate.ActiveOrderHash = null;
						}
					}

					String nextOrderHashForChangeEvent = (nextOrder == null) ? null : nextOrder.BaseOrder.hash;

					// Local change event
					OrderManagerCompleteOrderChangeEventMessage orderCompleteChangeEvent = new OrderManagerCompleteOrderChangeEventMessage();
					orderCompleteChangeEvent.Initialize(order.BaseOrder.hash,
					                                    (nextOrder == null) ? null : nextOrder.AppOrderMessage,
					                                    shouldDiscard,
					                                    cellId,
					                                    new Dictionary<int, int>(),
					                                    isFirstTimeUserOrder,
					                                    shouldBuyMissingItems,
					                                    clientFavorCost);
					
					// Ensure change event time matches order back if it's not a discard
					if (nextOrder != null)
					{
						orderCompleteChangeEvent.ChangeEventMessage.time = nextOrder.BaseOrder.assignedTime;
					}
					
					ChangeEventController.Instance.AddChangeEvent(orderCompleteChangeEvent);

					// Clear the locked buffer because we need to assign orders now
					if (nextOrder != null)
					{
						// A replacement that needs a factory-locked craft clears the locked
						// assignments for its industry sub-category, the same step
						// AssignOrderToCell takes.
						if (AppOrderAssignmentUtils.DoesOrderRequireFactoryLockedCraft(nextOrder))
						{
							OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage clearLockedFactoryOrdersChangeEvent = new OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage();
							clearLockedFactoryOrdersChangeEvent.Initialize(nextOrder.IndustrySubCategory);
							ChangeEventController.Instance.AddChangeEvent(clearLockedFactoryOrdersChangeEvent);
						}

						OnOrderAssigned();
					}
					
					// Only real submissions broadcast SubmitOrderOnCellEvent and raise
					// OnOrderCompleted; discards raise neither.
					if (!shouldDiscard)
					{
						Cell cell = CellRegistry.Instance.GetCellById(cellId);
						EventManager.Broadcast(new SubmitOrderOnCellEvent(cell.ItemId));
						OnOrderCompleted();
					}
					
					// Adds up the quantities of rewards whose item is loot cash. For example,
					// rewards of 50 cash and 2 of another item give moneyRewarded 50.
					int moneyRewarded = 0;
					for (int i = 0; i < order.ItemRewards.Length; i++)
					{
						ItemQuantity quantity = order.ItemRewards[i];
						IAppItem item = ItemFactory.LoadById<IAppItem>(quantity.ItemId);
						if (item.CellBoardItem.IsLootCash)
						{
							moneyRewarded += quantity.Quantity;
						}
					}
					
					if (moneyRewarded > 0)
					{
						List<int> sources = new List<int>();
						for (int i = 0; i < order.ItemRequirements.Count; i++)
						{
							sources.Add(order.ItemRequirements[i].ItemId);
						}
						Cell cell = Cell.GetCellWithCellId(cellId);


						
						// The coin flow entry lists the required item IDs as sources and the
						// cell's item ID as the target.
						CoinFlowTrackUtils.LogCoinflow(true, "OrderComplete", sources, new List<int>(new int[] { cell.ItemId }),  string.Empty, 0, moneyRewarded);
					}

					
				});
			
			// Acts on the low-buffer flag set while the replacement was chosen above.
			CheckLowOnBufferedOrders();

			return true;
		}

		/// <summary>
		/// Returns 0 for an unknown hash. The time is passed on unchanged, even when it is null.
		/// </summary>
		public int GetFavorCostToSpeedUpOrder(String orderHash, long? time)
		{
			AppOrder order = GetActiveOrder(orderHash);
			if (order == null)
			{
				return 0;
			}

			return GetFavorCostToSpeedUpCooldownOnOrder(order, time);
		}

		public int GetPartialCompleteFavorCost(String orderHash)
		{
			AppOrder order = GetActiveOrder(orderHash);
			if (order == null)
			{
				return 0;
			}
			return GetPartialCompleteFavorCost(order);
		}

		#endregion


		#region AppOrderManager / GameControllers/Constants via Overrides

		/// <summary>
		/// The base speed-up favor cost comes from the app constants.
		/// </summary>
		protected override int GetBaseFertilizeCostToSpeedUpCooldown()
		{
			return GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderBoardSpeedupFavorCost;
		}

		/// <summary>
		/// Charges favor only for units that storage cannot supply. For example, needing 5 of an
		/// item with 2 in storage and a favor cost of 3 each gives (5 - 2) * 3 = 9. Items fully
		/// covered by storage add nothing.
		/// </summary>
		protected override int GetPartialCompleteFavorCost(AppOrder order)
		{
			int favorCost = 0;

			for (int i = 0; i < order.BaseOrder.ItemRequirements.Length; i++)
			{
				ItemQuantityMessage itemQuantity = order.BaseOrder.ItemRequirements[i];

				int quantityNeededFromStorage = itemQuantity.quantity - BoardStorageManager.Instance.GetCurrentSpaceUsedByItem(itemQuantity.itemId);
				
				if (quantityNeededFromStorage > 0)
				{
					ICellBoardItem cellBoardItem = ItemFactory.LoadById<ICellBoardItem>(itemQuantity.itemId);
					favorCost += cellBoardItem.FavorCost * quantityNeededFromStorage;
				}
			}

			return favorCost;
		}

		#endregion

		
		#region AppOrderManager / Private Helpers

		/// <summary>
		/// A null or empty hash does nothing. Otherwise the hash must be in the buffered orders
		/// system, because the order is fetched from there and moved to the active orders.
		/// </summary>
		private void AssignOrderToCell(IOrderActionDelegate orderActionDelegate, String orderHashToAssign, bool isFirstTimeUserOrder)
		{
			OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders> bufferedOrdersSystem = GetSystem<OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders>>();
			UInt64 cellId = orderActionDelegate.GetCell().CellId;

			if (!string.IsNullOrEmpty(orderHashToAssign))
			{
				AppOrder order = bufferedOrdersSystem.GetBufferedOrder(orderHashToAssign);
				SetBufferedOrderToActive(order);
				orderActionDelegate.ActiveOrderHash = order.BaseOrder.hash;

				// Local change event
				OrderManagerAssignCellWithOrderChangeEventMessage assignCellWithOrderChangeEvent = new OrderManagerAssignCellWithOrderChangeEventMessage();
				assignCellWithOrderChangeEvent.Initialize(order.AppOrderMessage, cellId, isFirstTimeUserOrder);
				// The change event takes the order's assigned time, so the recorded event and the
				// order carry the same time.
				assignCellWithOrderChangeEvent.ChangeEventMessage.time = order.BaseOrder.assignedTime;
				ChangeEventController.Instance.AddChangeEvent(assignCellWithOrderChangeEvent);

				if (AppOrderAssignmentUtils.DoesOrderRequireFactoryLockedCraft(order))
				{
					OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage clearLockedFactoryOrdersChangeEvent = new OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage();
					clearLockedFactoryOrdersChangeEvent.Initialize(order.IndustrySubCategory);
					ChangeEventController.Instance.AddChangeEvent(clearLockedFactoryOrdersChangeEvent);
				}

				OnOrderAssigned();
			}
		}

		/// <summary>
		/// Forces difficulty 0 for a cell's first order instead of using mastery and the spread,
		/// and reports whether a first-time order was used.
		/// </summary>
		private String GetFirstOrderToAssignForCell(IOrderActionDelegate orderActionDelegate, out bool isFirstTimeUserOrder)
		{
			isFirstTimeUserOrder = false;

			AppOrder nextOrder = GetOrderToAssignForOrderActionDelegate(orderActionDelegate, out isFirstTimeUserOrder, 0);
			if (nextOrder != null)
			{
				return nextOrder.Hash;
			}

			return null;
		}

		/// <summary>
		/// The cooldown written onto the chosen order depends on the path. A discard uses the fixed
		/// discard cooldown, and a submission uses the schedule value for the player's City Hall
		/// level.
		/// </summary>
		private String GetOrderToReplaceOrderAtCell(IOrderActionDelegate orderActionDelegate, bool fromDiscard, out bool isFirstTimeUserOrder)
		{
			isFirstTimeUserOrder = false;

			AppOrder nextOrder = GetOrderToAssignForOrderActionDelegate(orderActionDelegate, out isFirstTimeUserOrder);
			if (nextOrder != null)
			{
				if (fromDiscard)
				{
					nextOrder.BaseOrder.cooldownDurationSeconds = (int) GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderBoardDiscardSlotCooldown;
				}
				else
				{
					nextOrder.BaseOrder.cooldownDurationSeconds = GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderBoardSubmitSlotCooldownPerCityHallLevelSchedule.GetCurrentValue(GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel, 0);
				}
				return nextOrder.Hash;
			}

			return null;
		}
		
		/// <summary>
		/// The three properties below build their cache on first read, and they rebuild it after
		/// the field has been set back to null.
		/// </summary>
		private DifficultySpread  DifficultySpread
		{
			get
			{
				if (_difficultySpread == null)
				{
					_difficultySpread = RecalculateDifficultySpread();
				}
				return _difficultySpread;
			}
		}
		
		private DifficultySpread  DifficultySpreadInBuffer
		{
			get
			{
				if (_difficultySpreadInBuffer == null)
				{
					_difficultySpreadInBuffer = RecalculateDifficultySpreadInBuffer();
				}
				return _difficultySpreadInBuffer;
			}
		}
		
		private Dictionary<int, int>  TotalDifficultySpreadAcrossIndustries
		{
			get
			{
				if (_totalDifficultySpreadAcrossIndustries == null)
				{
					_totalDifficultySpreadAcrossIndustries = RecalculateTotalDifficultySpreadAcrossIndustries();
				}
				return _totalDifficultySpreadAcrossIndustries;
			}
		}
		
		/// <summary>
		/// Adds delta to the count for one difficulty, and the count never goes below 0. For
		/// example, a count of 0 with delta -1 stays 0.
		/// </summary>
		private void UpdateTotalDifficultySpreadAcrossIndustriesForDifficulty(int difficulty, int delta = 1)
		{
			int numberOfOrdersPerIndustryAndDifficulty = 0;
			TotalDifficultySpreadAcrossIndustries.TryGetValue(difficulty, out numberOfOrdersPerIndustryAndDifficulty);
			TotalDifficultySpreadAcrossIndustries[difficulty] = Math.Max(numberOfOrdersPerIndustryAndDifficulty + delta, 0);
		}
		
		/// <summary>
		/// Rebuilds the active spread from each registered delegate whose active hash still matches
		/// an active order. Each such order counts under the delegate's own sub-category.
		/// </summary>
		private DifficultySpread RecalculateDifficultySpread()
		{
			DifficultySpread newDifficultySpread = new DifficultySpread();
		
			// The delegates are read through the manager instance held by
			// S8SystemManager<AppOrderManager>, not through this object.
			var enumerator = S8SystemManager<AppOrderManager>.Instance._orderActionDelegatesByCell.GetEnumerator();
			while (enumerator.MoveNext())
			{
				IOrderActionDelegate orderActionDelegate = enumerator.Current.Value;
				int industryId = orderActionDelegate.GetSubCategory();
				if (!string.IsNullOrEmpty(orderActionDelegate.ActiveOrderHash))
				{
					AppOrder order = S8SystemManager<AppOrderManager>.Instance.GetActiveOrder(orderActionDelegate.ActiveOrderHash);
					if (order != null)
					{
						newDifficultySpread.AddOrdersForIndustryAndDifficulty(industryId, order.Difficulty, 1);
					}
				}
			}
			return newDifficultySpread;
		}
		
		/// <summary>
		/// Rebuilds the buffered spread from every order now in the buffer, keyed by the order's
		/// own industry sub-category.
		/// </summary>
		private DifficultySpread RecalculateDifficultySpreadInBuffer()
		{
			OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders> bufferedOrdersSystem = GetSystem<OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders>>();
			
			DifficultySpread newDifficultySpread = new DifficultySpread();
			
			var enumerator = bufferedOrdersSystem.GetAllBufferedOrders();
			while (enumerator.MoveNext())
			{
				AppOrder order = enumerator.Current;
				newDifficultySpread.AddOrdersForIndustryAndDifficulty(order.IndustrySubCategory, order.Difficulty, 1);
			}
			return newDifficultySpread;
		}
		
		/// <summary>
		/// Works like RecalculateDifficultySpread but ignores industry. For example, active orders
		/// at difficulties 1, 1 and 3 give {1: 2, 3: 1}.
		/// </summary>
		private Dictionary<int, int> RecalculateTotalDifficultySpreadAcrossIndustries()
		{
			Dictionary<int, int> newTotalDifficultySpreadAcrossIndustries = new Dictionary<int, int>();
			
			var enumerator = S8SystemManager<AppOrderManager>.Instance._orderActionDelegatesByCell.GetEnumerator();
			while (enumerator.MoveNext())
			{
				IOrderActionDelegate orderActionDelegate = enumerator.Current.Value;
				if (!string.IsNullOrEmpty(orderActionDelegate.ActiveOrderHash))
				{
					AppOrder order = S8SystemManager<AppOrderManager>.Instance.GetActiveOrder(orderActionDelegate.ActiveOrderHash);
					if (order != null)
					{
						int orderDifficulty = order.Difficulty;
						
						int numberOfOrdersPerIndustryAndDifficulty = newTotalDifficultySpreadAcrossIndustries.GetValueOrDefault(orderDifficulty);
						
						newTotalDifficultySpreadAcrossIndustries[orderDifficulty] = Math.Max(numberOfOrdersPerIndustryAndDifficulty + 1, 0);
					}
				}
			}
			return newTotalDifficultySpreadAcrossIndustries;
		}
		
		/// <summary>
		/// Chooses and reserves the next order for a cell, updating all counts as if the old order
		/// were gone and the new one in place. It returns null when no order fits.
		/// </summary>
		private AppOrder GetOrderToAssignForOrderActionDelegate(IOrderActionDelegate orderActionDelegate, out bool isFirstTimeUserOrder, int forceDifficulty = -1)
		{
			isFirstTimeUserOrder = false;
			
			int orderIndustry = orderActionDelegate.GetSubCategory();

			// The outgoing order is taken out of both active counts first, so it does not skew the
			// choice of its own replacement.
			if (!string.IsNullOrEmpty(orderActionDelegate.ActiveOrderHash))
			{
				AppOrder oldOrder = GetActiveOrder(orderActionDelegate.ActiveOrderHash);
				if (oldOrder != null)
				{
					DifficultySpread.RemoveOrdersForIndustryAndDifficulty(orderIndustry, oldOrder.Difficulty, 1);
					UpdateTotalDifficultySpreadAcrossIndustriesForDifficulty(oldOrder.Difficulty, -1);
				}
			}
			
			// 1) determine mastery stars for assigned order
			// 2) determine the target difficulty for said mastery stars.
			// 3) determine the closest matching industry to said difficulty to maintain a good, idealized spread of difficulties across your board
			// 4) based on that target difficulty & industry, find a matching low quantity order.
			
			// Figure out optimal difficulty for next order if all industries were considered
			int usedDifficulty = -1;
			if (forceDifficulty != -1 )
			{
				usedDifficulty = forceDifficulty;
			}
			else
			{
				// Mastery is looked up for the order about to be started, so completed orders plus
				// 1, and the schedule turns those stars into a preferred difficulty.
				int mastery = MasteryStarUtils.GetMasteryStarsForNumberOfOrdersFromMasteryStarsSchedule(orderActionDelegate.NumberOfOrdersCompleted + 1);
				int preferredDifficulty = GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderDifficultyStarsSchedule.GetDifficultyForMasteryStars(mastery);
				usedDifficulty = preferredDifficulty;
				
				// The total is summed once up front so the time complexity isn't squared
				int usedDifficultyCount = 0;
				// Adds up every difficulty count once, giving the total number of active orders in
				// the counts.
				var enumerator = TotalDifficultySpreadAcrossIndustries.GetEnumerator();
				while (enumerator.MoveNext())
				{
					usedDifficultyCount += enumerator.Current.Value;
				}
				// Both the actual and the ideal counts include the order being assigned. For
				// example, with counts {1: 4, 2: 1}, the total is 5. Preferred difficulty 1 with
				// an ideal share of 0.2 gives an actual count of 5, an ideal count of (int)(6 *
				// 0.2) = 1, and a deviation of 4.
				int actualNumberOfOrders = TotalDifficultySpreadAcrossIndustries.GetValueOrDefault(preferredDifficulty) + 1;
				float idealDifficultyToSizeRatio = GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderDifficultySpreadSchedule.GetIdealPercentageSpreadForDifficulty(preferredDifficulty);
				int idealNumberOfOrders = (int) ((usedDifficultyCount + 1) * idealDifficultyToSizeRatio);
				int ideal = Math.Abs(idealNumberOfOrders - actualNumberOfOrders);
				
				// Modifier that overrides when we're getting very close to the difficulty cap, because the spread schedule gets wonky
				float orderToIdealRatio = float.MaxValue;
				if (idealNumberOfOrders != 0)
				{
					// Both operands are ints, so the quotient is truncated before it becomes a
					// float. For example, 3 / 4 gives 0.
					orderToIdealRatio = ideal / idealNumberOfOrders;
				}
				
				// When the deviation reaches the configured override, each other difficulty
				// already in the counts is checked. The one with the lowest deviation-to-ideal
				// ratio wins, and on a tie the earlier winner stays.
				if (ideal >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderDifficultySpreadOverride)
				{
					// Figure out which industry matches that obtimal difficulty
					int bestMatchingDifficulty = preferredDifficulty;
					foreach (KeyValuePair<int, int> numberOfOrdersByDifficulty in TotalDifficultySpreadAcrossIndustries)
					{
						int curDifficulty = numberOfOrdersByDifficulty.Key;
						if (curDifficulty == preferredDifficulty)
						{
							continue;
						}

						int actualNumberOfOrdersLocal = TotalDifficultySpreadAcrossIndustries.GetValueOrDefault(curDifficulty) + 1;
						int idealNumberOfOrdersLocal = (int) ((usedDifficultyCount + 1) * GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderDifficultySpreadSchedule.GetIdealPercentageSpreadForDifficulty(curDifficulty));
						
						float orderToIdealRatioLocal = float.MaxValue;
						if (idealNumberOfOrdersLocal != 0)
						{
							// In the example above, difficulty 2 has an actual count of 2, an
							// ideal count of (int)(6 * 0.5) = 3 if its share is 0.5, and a ratio
							// of 1 / 3 = 0. That beats 4 / 1 = 4, so difficulty 2 is used.
							orderToIdealRatioLocal = Math.Abs(actualNumberOfOrdersLocal - idealNumberOfOrdersLocal) / idealNumberOfOrdersLocal;
						}


						if (orderToIdealRatioLocal < orderToIdealRatio)
						{
							orderToIdealRatio = orderToIdealRatioLocal;
							bestMatchingDifficulty = curDifficulty;
						}
					}
					
					usedDifficulty = bestMatchingDifficulty;
				}
			}

			// The chosen difficulty is counted before any order is found, so the count rises even
			// when the buffer has no match.
			UpdateTotalDifficultySpreadAcrossIndustriesForDifficulty(usedDifficulty, 1);
			
			if (usedDifficulty == -1)
			{
				// Return if no valid difficulty was found. Could be due to the buffer being out of high-difficulty orders for instance
				return null;
			}
			
			AppOrder nextOrder = null;
			
			// A scripted first-time order comes before the buffer. It is added to the buffer so
			// that AssignOrderToCell can later fetch it by hash.
			nextOrder = GetFirstTimeUserOrderIfApplicable(orderActionDelegate);
			isFirstTimeUserOrder = (nextOrder != null);
			
			// Now let's actually assign an order in the buffer
			if (nextOrder == null)
			{
				nextOrder = AppOrderAssignmentUtils.GetBestMatchingOrderFromBuffer(orderIndustry, usedDifficulty);
			}
			
			if (nextOrder != null)
			{
				// The active spread records the difficulty of the order actually found, which can
				// differ from usedDifficulty.
				DifficultySpread.AddOrdersForIndustryAndDifficulty(orderIndustry, nextOrder.Difficulty, 1);
				
				// First-time orders were never counted in the buffered spread, so subtracting them
				// would lower a count they never raised.
				if (!isFirstTimeUserOrder)
				{
					DifficultySpreadInBuffer.RemoveOrdersForIndustryAndDifficulty(orderIndustry, nextOrder.Difficulty, 1);
				}
			}
			
			// The buffer counts as low when nothing was found, or when the buffered count for this
			// industry and the target difficulty is at or below the threshold. First-time orders
			// skip the threshold check.
			_isLowOnBufferedOrders = ((nextOrder == null) || (!isFirstTimeUserOrder && (DifficultySpreadInBuffer.GetNumberOfOrdersForIndustryAndDifficulty(orderIndustry, usedDifficulty) <= GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderBoardMinBufferedOrdersThreshold)));
			
			return nextOrder;
		}

		/// <summary>
		/// Returns the scripted order whose index is the number of orders already seen for the
		/// cell's business type. It returns null once every scripted order has been seen.
		/// </summary>
		private AppOrder GetFirstTimeUserOrderIfApplicable(IOrderActionDelegate orderActionDelegate)
		{
			OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders> bufferedOrdersSystem = GetSystem<OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders>>();
			
			int cellItemId = orderActionDelegate.GetCell().ItemId;
			List<AppFirstTimeUserOrderMessage> firstTimeUserOrders = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FirstTimeUserOrders.GetFirstTimeUserOrdersForBusinessType(cellItemId);
			int numberOfOrdersPlayerSeenForBusiness = GameContextModel<AppOrdersSeenCountsMessage, AppOrdersSeenCounts>.Instance.GetNumberOfOrdersSeenForBusinessType(cellItemId);
			if (numberOfOrdersPlayerSeenForBusiness >= firstTimeUserOrders.Count)
			{
				return null;
			}
			
			AppFirstTimeUserOrderMessage firstTimeUserOrder = firstTimeUserOrders[numberOfOrdersPlayerSeenForBusiness];
			
			// The hash joins the current time with a random number, so repeated first-time orders
			// get different hashes.
			string uniqueNoDupeHash = "FirstTimeUserOrder_" + TimeUtils.Now + "_" + UnityEngine.Random.Range(0, int.MaxValue);
			
			OrderMessage orderMessage = new OrderMessage(uniqueNoDupeHash, firstTimeUserOrder.ItemRequirements);
			AppOrderMessage appOrderMessage = new AppOrderMessage(orderMessage, orderActionDelegate.GetCell().item.SubCategory,
			                                                      0, false, firstTimeUserOrder.ItemRewards);
			AppOrder nextOrder = new AppOrder(appOrderMessage);

			bufferedOrdersSystem.AddOrderToBuffer(nextOrder);
			// Raising the seen count moves the next call on to the next scripted order.
			GameContextModel<AppOrdersSeenCountsMessage, AppOrdersSeenCounts>.Instance.UpdateNumberOfOrdersSeenForBusinessType(orderActionDelegate.GetCell().ItemId, 1);
			return nextOrder;
		}
		

		#endregion
		
		
		#region AppOrderManager / Order Manager blocking API

		/// <summary>
		/// True while at least one request sent through MakeBlockingRequest has not yet succeeded
		/// or failed.
		/// </summary>
		public bool IsBlockingCallInProgress
		{
			get
			{
				return OrderManagerApiRequestObserver.InProgressBlockingCallCount > 0;
			}
		}
		
		/// <summary>
		/// Shows the processing dialog. The callback runs once every blocking request has finished,
		/// unless the dialog is already showing; in that case the call does nothing.
		/// </summary>
		public void PresentBlockingCallDialog(Action callback)
		{
			OrderManagerApiRequestObserver.PresentBlockingCallDialog(callback);
		}


		/// <summary>
		/// Sends order buffer requests one at a time through StormAPI and tracks them in static
		/// state shared by every instance. Each instance only acts on the first success or error it
		/// receives.
		/// </summary>
		private class OrderManagerApiRequestObserver : IAPIRequestObserver
		{
			private const long _timeout = 5L;
			private bool _blocking;
			/// <summary>
			/// Time of the last request that was sent, in the units of TimeUtils.UnixTime, used for
			/// throttling.
			/// </summary>
			private static long _lastRequest = 0L;
			/// <summary>
			/// Only one success callback is held; sending a new request replaces it.
			/// </summary>
			private static Action _successCallback;
			private static Action _blockingCallCompleteCallback;
			private static bool _isShowingBlockingCallDialog	 = false;

			public static int InProgressBlockingCallCount
			{
				get; private set;
			}

			// Prevent instantiation from outside
			private OrderManagerApiRequestObserver(bool blocking): base()
			{
				_blocking = blocking;
			}
			
			public static bool MakeBlockingRequest(IAPIRequest newApiRequest, Action successCallback)
			{
				long now = TimeUtils.UnixTime;
				// A request is sent only when more than _timeout has passed since the last one.
				// Otherwise it returns false, and neither the request nor its callback is kept.
				if ((now - _lastRequest) > _timeout)
				{
					StormAPI.Instance.PerformRequest(newApiRequest, new OrderManagerApiRequestObserver(true));
					_lastRequest = now;
					_successCallback = successCallback;	
					InProgressBlockingCallCount++;
					return true;
				}
				else
				{
					return false;
				}
			}

			// Present the request in-progress dialog
			public static void PresentBlockingCallDialog(Action onBlockingCallCompleteCallback)
			{
				if (!_isShowingBlockingCallDialog)
				{
					ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"), ViewPresentation.Immediate);
					_isShowingBlockingCallDialog = true;
					_blockingCallCompleteCallback = onBlockingCallCompleteCallback;
				}
			}

			/// <summary>
			/// On success, the stored callback runs once and is cleared before the in-progress
			/// count goes down.
			/// </summary>
			public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
			{
				if (this._blocking)
				{
					if (_successCallback != null)
					{
						_successCallback();
						_successCallback = null;
					}
					InProgressBlockingCallCount--;
					OnCompleteBlockingCall();
				}
			}
			
			/// <summary>
			/// An error only lowers the count and ends the call, so the success callback is not
			/// run.
			/// </summary>
			public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
			{
				if (this._blocking)
				{
					InProgressBlockingCallCount--;
					OnCompleteBlockingCall();
				}
			}

			/// <summary>
			/// Dismisses the dialog if it is showing. The completion callback runs only when the
			/// in-progress count has reached 0.
			/// </summary>
			private void OnCompleteBlockingCall()
			{
				if (_isShowingBlockingCallDialog)
				{
					ProcessingViewController.Dismiss();
					_isShowingBlockingCallDialog = false;
				}

				if ((InProgressBlockingCallCount <= 0) && (_blockingCallCompleteCallback != null))
				{
					_blockingCallCompleteCallback();
					_blockingCallCompleteCallback = null;
				}

				// Clearing _blocking makes any later success or error on this instance do nothing.
				_blocking = false;
			}
		}

		#endregion

		
		#region AppOrderManager / Order Manager Buffered Orders Resetting
		
		/// <summary>
		/// The flag is cleared even when the refill request is throttled and not sent.
		/// </summary>
		private void CheckLowOnBufferedOrders()
		{
			if (_isLowOnBufferedOrders)
			{
				RequestRefillBufferedOrders();
				_isLowOnBufferedOrders = false;
			}
		}
		
		/// <summary>
		/// On success, RefillBufferCallback adds the orders the server returned to the buffer.
		/// </summary>
		private void RequestRefillBufferedOrders()
		{
			OrderManagerRefillBufferedOrdersMessage orderManagerMessage = new OrderManagerRefillBufferedOrdersMessage(true);
			OrderManagerApiRequestObserver.MakeBlockingRequest(orderManagerMessage, RefillBufferCallback);
		}
		
		/// <summary>
		/// The local buffer is emptied only if the request was actually sent. After that,
		/// ResetBufferCallback clears the buffered spread and fills any idle cells.
		/// </summary>
		public void RequestResetBufferedOrders(List<int> resetCategoryIds)
		{
			OrderManagerResetBufferedOrdersMessage orderManagerMessage = new OrderManagerResetBufferedOrdersMessage(true, resetCategoryIds);
			OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders> bufferedOrdersSystem = GetSystem<OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders>>();
			if (OrderManagerApiRequestObserver.MakeBlockingRequest(orderManagerMessage, ResetBufferCallback))
			{
				bufferedOrdersSystem.RemoveAllBufferedOrders();
			}
		}
		
		private void RefillBufferCallback()
		{
			OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders> bufferedOrdersSystem = GetSystem<OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders>>();
			// When the server reports a reset, the old buffer and its spread are thrown away
			// before the new orders are added.
			if (GameContextModel<UserBufferedOrdersMessage, UserRefillBufferedOrders>.Instance.WasReset)
			{
				bufferedOrdersSystem.RemoveAllBufferedOrders();
				_difficultySpreadInBuffer = null;
			}
			
			// Only entries that are AppOrderMessage are added; the buffered spread is updated for
			// each one.
			List<object> incomingBufferedOrders = GameContextModel<UserBufferedOrdersMessage, UserRefillBufferedOrders>.Instance.BufferedOrders;
			for (int i = 0; i < incomingBufferedOrders.Count; i++)
			{
				AppOrderMessage appOrderMessage = incomingBufferedOrders[i] as AppOrderMessage;
				if (appOrderMessage != null)
				{
					AppOrder newOrder = new AppOrder(appOrderMessage);
					bufferedOrdersSystem.AddOrderToBuffer(newOrder);
					DifficultySpreadInBuffer.AddOrdersForIndustryAndDifficulty(newOrder.IndustrySubCategory, newOrder.Difficulty, 1);
				}
			}
			
			bool hasIncomingBufferedOrders = (incomingBufferedOrders.Count > 0);

			// Clearing the shared list keeps a later callback from adding the same orders twice.
			GameContextModel<UserBufferedOrdersMessage, UserRefillBufferedOrders>.Instance.BufferedOrders.Clear();
			
			// Idle cells are filled only when something new arrived, so an empty refill makes no
			// assignment attempts.
			if (hasIncomingBufferedOrders)
			{
				TryAssignUnassignedOrderActionDelegates();
			}
		}
		
		/// <summary>
		/// The buffer was emptied when the reset was sent, so the cached buffered spread is dropped
		/// before idle cells are filled from the new buffer.
		/// </summary>
		private void ResetBufferCallback()
		{
			_difficultySpreadInBuffer = null;
			TryAssignUnassignedOrderActionDelegates();
		}

		/// <summary>
		/// Gives an order to each registered cell with no active hash. Each pick uses the mastery
		/// and spread rules, not the forced difficulty 0. The low-buffer flag is not checked here.
		/// </summary>
		private void TryAssignUnassignedOrderActionDelegates()
		{
			if (_orderActionDelegatesByCell != null)
			{
				var enumerator = _orderActionDelegatesByCell.GetEnumerator();
				while (enumerator.MoveNext())
				{
					IOrderActionDelegate orderActionDelegate = enumerator.Current.Value;
					if (string.IsNullOrEmpty(orderActionDelegate.ActiveOrderHash))
					{
						bool isFirstTimeUserOrder = false;
						AppOrder nextOrder = GetOrderToAssignForOrderActionDelegate(orderActionDelegate, out isFirstTimeUserOrder);
						if (nextOrder != null)
						{
							AssignOrderToCell(orderActionDelegate, nextOrder.Hash, isFirstTimeUserOrder);
						}
					}
				}
			}
		}

		#endregion


		/// <summary>
		/// Every GetSystem lookup in this class depends on these three systems being added here.
		/// </summary>
		protected override void LoadSystems()
		{
			// Order Entity Component System - Systems
			AddSystem(new OrderManagerActiveOrdersPerBoardSystem<AppOrder, AppActiveOrdersPerBoard>());											// Active Orders
			AddSystem(new OrderManagerDiscardSystem());																						// Discard
			AddSystem(new OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders>());													// Buffered Orders
		}
		
#region AppOrderManager / Order Manager Getters from Systems
		/// <summary>
		/// These getters pass the call straight to the active orders per board system.
		/// </summary>
		public List<AppOrder> GetAllActiveOrders()
		{
			return GetSystem<OrderManagerActiveOrdersPerBoardSystem<AppOrder, AppActiveOrdersPerBoard>>().GetAllActiveOrders();
		}
		
		public AppOrder GetActiveOrder(String key)
		{
			return GetSystem<OrderManagerActiveOrdersPerBoardSystem<AppOrder, AppActiveOrdersPerBoard>>().GetActiveOrder(key);
		}

		public void DeleteActiveOrder(String key)
		{
			GetSystem<OrderManagerActiveOrdersPerBoardSystem<AppOrder, AppActiveOrdersPerBoard>>().DeleteActiveOrder(key);
		}
		#endregion
	}

	#endregion
}
