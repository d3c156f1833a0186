using System;
using System.Collections.Generic;

using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.Events;
using Belsavel.Game.ChangeEvents;
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;
using Belsavel.Rewards;
using Belsavel.LorreNo;

namespace Belsavel.Game
{	
	/// <summary>
	/// Singleton that acts as the delegate for every repair order set entity: each Can* check must
	/// pass before its matching On* step runs, and each On* step spends, awards and records one
	/// change event for the server.
	/// </summary>
	public class AppRepairOrderSetManager : Singleton<AppRepairOrderSetManager>, IAppRepairOrderSetEntityDelegate 
	{
		#region IAppRepairOrderSetEntityDelegate

		/// <summary>
		/// Initialised with empty delegates so the callbacks can be invoked without a null check
		/// even when nobody has subscribed.
		/// </summary>
		public System.Action OnOrderSetStarted = delegate {};
		public System.Action OnStageComplete = delegate {};
		public System.Action OnOrderDelivered = delegate {};

		bool IAppRepairOrderSetEntityDelegate.CanStartOrderSet(CellRepairOrderSetEntity orderSetEntity)
		{
			return true;
		}

		void IAppRepairOrderSetEntityDelegate.OnStartOrderSet(CellRepairOrderSetEntity orderSetEntity)
		{
			// Start the order set.
			orderSetEntity.FirstStage.StartStage();

			// Fire the callback to track user info.
			OnOrderSetStarted();
		}

		bool IAppRepairOrderSetEntityDelegate.CanDeliverOrder(CellRepairOrderSetOrderEntity orderEntity)
		{
			return CanSpendRequirements(orderEntity.CurrencyType, orderEntity.RequiredItemId, orderEntity.RequiredCount, "OnDeliverOrder");
		}

		void IAppRepairOrderSetEntityDelegate.OnDeliverOrder(CellRepairOrderSetOrderEntity orderEntity)
		{
			// Adjust the storage and currency accordingly.
			SpendRequirements(orderEntity.CurrencyType, orderEntity.RequiredItemId, orderEntity.RequiredCount);

			// Persist state change.
			var changeEvent = new RepairOrderSetDeliverOrderChangeEventMessage(orderEntity.Cell.CellId, orderEntity.GetProtobufMessage());
			ChangeEventController.Instance.AddChangeEvent(changeEvent);

			// Fire callback to track user info.
			OnOrderDelivered();
		}

		/// <summary>
		/// The favor check comes first so nothing is checked or spent if the player cannot pay; the
		/// storage check covers the items awarded when the order was not yet delivered.
		/// </summary>
		bool IAppRepairOrderSetEntityDelegate.CanDeliverOrderWithFavor(CellRepairOrderSetOrderEntity orderEntity)
		{
			// We want to make sure that we can afford to deliver the order before doing anything else, so we bail out immediately if we don't have enough favor.
			if (!CanSpendRequirements(CurrencyType.Favor, 0, orderEntity.FavorCost, "OnDeliverOrderWithFavor"))
			{
				return false;
			}

			// We then want to make sure that we have enough space to store the extra items that we might be awarded in case the player doesn't have enough packages to deliver the order.
			if (!orderEntity.WasDelivered && !CanAwardItems(orderEntity.RequiredItemId, orderEntity.MissingCount, "OnDeliverOrderWithFavor"))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The packages are bought before the change event is recorded, and favor is spent after
		/// it, so the server receives the entity state from before the spends.
		/// </summary>
		void IAppRepairOrderSetEntityDelegate.OnDeliverOrderWithFavor(CellRepairOrderSetOrderEntity orderEntity)
		{
			// Adjust where required.
			BuyPackages(orderEntity.CurrencyType, orderEntity.RequiredCount, orderEntity.Progress);

			// Fire the change event.
			var changeEvent = new RepairOrderSetDeliverOrderWithFavorChangeEventMessage(orderEntity.Cell.CellId, orderEntity.GetProtobufMessage(), orderEntity.FavorCost);
			ChangeEventController.Instance.AddChangeEvent(changeEvent);

			// We want to spend the required favor that the buy out will cost us.
			SpendRequirements(CurrencyType.Favor, 0, orderEntity.FavorCost);

			// If the user was not able to deliver the order, we want to store the missing items and spend the remaining packages required.
			if (!orderEntity.WasDelivered)
			{
				// Missing items are stored first and then the full required count is spent, so an
				// order with progress 3 of 5 gains 2 items and then spends all 5.
				AwardItems(orderEntity.RequiredItemId, orderEntity.MissingCount);
				SpendRequirements(orderEntity.CurrencyType, orderEntity.RequiredItemId, orderEntity.RequiredCount);
			}

			// Fire the callback to track user info.
			OnOrderDelivered();
		}

		bool IAppRepairOrderSetEntityDelegate.CanStartStage(CellRepairOrderSetStageEntity stageEntity)
		{
			return true;
		}

		void IAppRepairOrderSetEntityDelegate.OnStartStage(CellRepairOrderSetStageEntity stageEntity)
		{
			var changeEvent = new RepairOrderSetStartStageChangeEventMessage(stageEntity.Cell.CellId, stageEntity.GetProtobufMessage());
			ChangeEventController.Instance.AddChangeEvent(changeEvent);
		}

		/// <summary>
		/// The stage can complete only if the repeatable items can be spent and either the next
		/// stage can start or, on the last stage, the whole order set can complete.
		/// </summary>
		bool IAppRepairOrderSetEntityDelegate.CanCompleteStage(CellRepairOrderSetStageEntity stageEntity)
		{
			if (!CanSpendRequirements(CurrencyType.StoredItem, stageEntity.RepeatableItemId, stageEntity.RepeatableItemCount, "OnCompleteStage"))
			{
				return false;
			}

			var nextStage = stageEntity.NextStage;
			if (nextStage != null)
			{
				return nextStage.CanStartStage();
			}

			return stageEntity.CanCompleteOrderSet();
		}

		/// <summary>
		/// The spend and the change event come before the next stage starts, so the event carries
		/// this stage's state and not that of the stage that follows.
		/// </summary>
		void IAppRepairOrderSetEntityDelegate.OnCompleteStage(CellRepairOrderSetStageEntity stageEntity)
		{
			// Adjust accordingly.
			SpendRequirements(CurrencyType.StoredItem, stageEntity.RepeatableItemId, stageEntity.RepeatableItemCount);

			// Persist the state change.
			var changeEvent = new RepairOrderSetCompleteStageChangeEventMessage(stageEntity.Cell.CellId, stageEntity.GetProtobufMessage());
			ChangeEventController.Instance.AddChangeEvent(changeEvent);

			// Fire event to track any bridge progress.
			EventManager.Broadcast(new CompleteBridgeStageEvent(stageEntity.RepairableItemId, stageEntity.StageId));

			// Fire the callback to track user info.
			OnStageComplete();

			// Start the next stage if present, else complete the order set.
			var nextStage = stageEntity.NextStage;
			if (nextStage != null)
			{
				nextStage.StartStage();
			}
			else
			{
				stageEntity.CompleteOrderSet();
			}
		}

		bool IAppRepairOrderSetEntityDelegate.CanCompleteStageWithFavor(CellRepairOrderSetStageEntity stageEntity)
		{
			var favorCost = stageEntity.FavorCost;
			if (!CanSpendRequirements(CurrencyType.Favor, 0, favorCost, "OnCompleteStageWithFavor"))
			{
				return false;
			}

			// We then want to make sure that we have enough space to store the extra items that we might be awarded in case the player doesn't have enough items to complete the stage.
			if (!CanAwardItems(stageEntity.RepeatableItemId, stageEntity.MissingRepeatableItemCount, "CanCompleteStageWithFavor"))
			{
				return false;
			}

			// Storage is checked separately for each undelivered order, not against the sum of
			// them, so the combined amount may still fail to fit.
			foreach (var item in stageEntity.Orders)
			{
				// The user does not need to place any space in their storage for items required to complete an Order that has already been delivered.
				var orderEntity = item.Value;
				if (orderEntity.WasDelivered)
				{
					continue;
				}

				if (!CanAwardItems(orderEntity.RequiredItemId, orderEntity.MissingCount, "CanCompleteStageWithFavor"))
				{
					return false;
				}
			}

			var nextStage = stageEntity.NextStage;
			if (nextStage != null)
			{
				return nextStage.CanStartStage();
			}

			return stageEntity.CanCompleteOrderSet();
		}

		void IAppRepairOrderSetEntityDelegate.OnCompleteStageWithFavor(CellRepairOrderSetStageEntity stageEntity)
		{
			// Packages are bought for every order, delivered ones included; BuyPackages returns
			// early when progress already reaches the required count.
			foreach (var item in stageEntity.Orders)
			{
				var orderEntity = item.Value;
				BuyPackages(orderEntity.CurrencyType, orderEntity.RequiredCount, orderEntity.Progress);
			}

			var changeEvent = new RepairOrderSetCompleteStageWithFavorChangeEventMessage(stageEntity.Cell.CellId, stageEntity.GetProtobufMessage(), stageEntity.FavorCost);
			ChangeEventController.Instance.AddChangeEvent(changeEvent);

			// Spend the favor required for the stage complete fee.
			SpendRequirements(CurrencyType.Favor, 0, stageEntity.FavorCost);

			// We then want to store the extra items that the user was awarded.
			AwardItems(stageEntity.RepeatableItemId, stageEntity.MissingRepeatableItemCount);
			// This spend follows the award, so the stored count will cover the repeatable
			// requirement.
			SpendRequirements(CurrencyType.StoredItem, stageEntity.RepeatableItemId, stageEntity.RepeatableItemCount);

			// We also want to store any missed items required to deliver the orders, if the user hasn't yet delivered them.
			foreach (var item in stageEntity.Orders)
			{
				var orderEntity = item.Value;

				// We don't want to give the user more items for an Order that they've already delivered.
				// Also, we don't want to spend any remainder requirements of a delivered order.
				if (orderEntity.WasDelivered)
				{
					continue;
				}

				AwardItems(orderEntity.RequiredItemId, orderEntity.MissingCount);
				SpendRequirements(orderEntity.CurrencyType, orderEntity.RequiredItemId, orderEntity.RequiredCount);
			}

			// Fire event to track any bridge progress.
			EventManager.Broadcast(new CompleteBridgeStageEvent(stageEntity.RepairableItemId, stageEntity.StageId));

			// Fire the callback to track user info.
			OnStageComplete();

			// Start the next stage if present, else complete the order set.
			var nextStage = stageEntity.NextStage;
			if (nextStage != null)
			{
				nextStage.StartStage();
			}
			else
			{
				stageEntity.CompleteOrderSet();
			}
		}

		bool IAppRepairOrderSetEntityDelegate.CanBuyRepeatableItem(CellRepairOrderSetStageEntity stageEntity, int quantity)
		{
            int repeatableItemId = stageEntity.RepeatableItemId;
            // The cost scales linearly with quantity, e.g. 4 favor per item times 5 items gives
            // 20; the int product is not checked for overflow.
            int favorCost = stageEntity.RepeatableItemFavorCost * quantity;
		
			if (!CanSpendRequirements(CurrencyType.Favor, 0, favorCost, "OnBuyRepeatableItem"))
			{
				return false;
			}
			
			if (!CanAwardItems(repeatableItemId, quantity, "OnBuyRepeatableItem"))
			{
				return false;
			}

			return true;
		}

		void IAppRepairOrderSetEntityDelegate.OnBuyRepeatableItem(CellRepairOrderSetStageEntity stageEntity, int quantity)
		{
            int repeatableItemId = stageEntity.RepeatableItemId;
            int favorCost = stageEntity.RepeatableItemFavorCost * quantity;

			var changeEvent = new RepairOrderSetBuyRepeatableItemChangeEventMessage(stageEntity.Cell.CellId, stageEntity.GetProtobufMessage(), repeatableItemId, quantity, favorCost);
			ChangeEventController.Instance.AddChangeEvent(changeEvent);

			SpendRequirements(CurrencyType.Favor, 0, favorCost);
			AwardItems(repeatableItemId, quantity);
		}

		/// <summary>
		/// Rewards are checked only when they are configured, meaning an expansion id above zero or
		/// a non-null currency or item list, the same conditions OnCompleteOrderSet uses.
		/// </summary>
		bool IAppRepairOrderSetEntityDelegate.CanCompleteOrderSet(CellRepairOrderSetEntity orderSetEntity)
		{
			var rewardEntity = orderSetEntity.RewardComponent;
			var cellBehaviour = orderSetEntity.Cell.GetComponent<AppRepairOrderSetCellBehaviour>();
			
			if (!cellBehaviour.CanUpgrade())
			{
				return false;
			}

			if (rewardEntity.ExpansionId > 0 && !rewardEntity.CanRewardExpansion())
			{
				return false;
			}

			if (rewardEntity.GameCurrencyAmountGroupMessage != null && !rewardEntity.CanRewardCurrency())
			{
				return false;
			}

			if (rewardEntity.ItemQuantities != null && !rewardEntity.CanRewardItems())
			{
				return false;
			}

			return true;
		}

		void IAppRepairOrderSetEntityDelegate.OnCompleteOrderSet(CellRepairOrderSetEntity orderSetEntity)
		{
			var rewardEntity = orderSetEntity.RewardComponent;
			var cellBehaviour = orderSetEntity.Cell.GetComponent<AppRepairOrderSetCellBehaviour>();
			
			// Rewards are granted in the callback that runs when the upgrade animation reaches its
			// final state, not straight away.
			cellBehaviour.Upgrade(delegate {
				if (rewardEntity.ExpansionId > 0)
				{
					orderSetEntity.RewardComponent.RewardExpansion();
				}

				if (rewardEntity.GameCurrencyAmountGroupMessage != null)
				{
					orderSetEntity.RewardComponent.RewardCurrency();
				}

				if (rewardEntity.ItemQuantities != null)
				{
					orderSetEntity.RewardComponent.RewardItems();
				}
			});
		}
		#endregion
		#region Init

		Dictionary<ulong, AppCell> _registeredCells = new Dictionary<ulong, AppCell>();

		public Dictionary<ulong, AppCell> RegisteredCells
		{
			get { return _registeredCells; }
			private set { _registeredCells = value; }
		}

		/// <summary>
		/// Linear scan; returns the first matching cell, or null when none matches.
		/// </summary>
		public AppCell GetRegisteredCellByItemId(int itemId)
		{
			foreach (var item in RegisteredCells)
			{
				var cell = item.Value;
				if (cell.ItemId == itemId)
				{
					return cell;
				}
			}

			return null;
		}

		public void Initialize()
		{
		}

		protected void Awake()
		{
			GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
		}

		private void Setup()
		{
			// The values are copied into a list first because ConfigureCell can remove entries
			// from the dictionary, and changing it during the loop would break enumeration.
			var cells = RegisteredCells.ToValueList();
			foreach (var cell in cells)
			{
				ConfigureCell(cell);
			}
		}

		protected override void OnDestroy()
		{
			GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;

			base.OnDestroy();
		}
		#endregion
		#region Game Context
		/// <summary>
		/// Cells are reconfigured only when the update includes the repair order set list.
		/// </summary>
		private void HandleGameContextUpdated(Dictionary<string, object> gameContextData)
		{
			if (gameContextData.ContainsKey("RepairOrderSetList"))
			{
				Setup();
			}
		}
		#endregion

		/// <summary>
		/// A cell with no order set data is unregistered and has its entity cleared; an entity that
		/// already exists is kept, so calling this again does not reset progress.
		/// </summary>
		public void ConfigureCell(AppCell cell)
		{
			// Get repair order set entity for cell.
			var appRepairOrderSetEntity = GameContextModel<AppRepairOrderSetEntityListMessage, AppRepairOrderSetList>.Instance.LoadById(cell.ItemId);

			// If entity is not available, then we don't need to register the cell as it's not valid.
			if (appRepairOrderSetEntity == null)
			{
				RegisteredCells.Remove(cell.CellId);
				cell.RepairOrderSetEntity = null;
				return;
			}

			// Register cell with manager.
			RegisteredCells[cell.CellId] = cell;

			// Only create entity if it doesn't already exist.
			if (cell.RepairOrderSetEntity == null)
			{
				cell.RepairOrderSetEntity = new CellRepairOrderSetEntity(appRepairOrderSetEntity, this);
				cell.RepairOrderSetEntity.Setup(cell);
			}
		}

		/// <summary>
		/// Returns the first registered order set whose repeatable item matches, or null.
		/// </summary>
		public CellRepairOrderSetEntity GetOrderSetEntity(int repeatableItemId)
		{
			foreach (var kvp in RegisteredCells)
			{
				var cell = kvp.Value;
				var orderSetEntity = cell.RepairOrderSetEntity;

				if (orderSetEntity != null && orderSetEntity.RepeatableItemId == repeatableItemId)
				{
					return orderSetEntity;
				}
			}

			return null;
		}

		public List<CellRepairOrderSetOrderEntity> GetActiveOrders()
		{
			var activeOrders = new List<CellRepairOrderSetOrderEntity>();

			// Cache off all active repair order set page orders...

			foreach (var kvp in RegisteredCells)
			{
				var cell = kvp.Value;

				var orderSetEntity = cell.RepairOrderSetEntity;
				if (orderSetEntity != null)
				{
					var activeStage = orderSetEntity.ActiveStage;
					if (activeStage != null)
					{
						activeOrders.AddRequiredRange(activeStage.Orders.ToValueList());
					}
				}
			}

			return activeOrders;
		}

		#region Helpers
		/// <summary>
		/// A quantity of zero or less always counts as affordable. Stored items are checked against
		/// board storage and everything else against the currency manager; trackingNote is not
		/// used.
		/// </summary>
		private bool CanSpendRequirements(CurrencyType currencyType, int itemId, int quantity, string trackingNote)
		{
			// Ensure there are requirements to fulfill.
			if (quantity > 0)
			{
				// We need to adapt for the fact that bridge parts are stored in storage.
				if (currencyType == CurrencyType.StoredItem)
				{
					if (!BoardStorageManager.Instance.HasItem(itemId, quantity))
					{
						return false;
					}
				}
				else
				{
					var currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();
					if (!currencyManager.CheckIfUserCanAfford(quantity, currencyType))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Does nothing for a quantity of zero or less, matching CanSpendRequirements.
		/// </summary>
		private void SpendRequirements(CurrencyType currencyType, int itemId, int quantity)
		{
			// Ensure there are requirements to fulfill.
			if (quantity > 0)
			{
				// We need to adapt for the fact that bridge parts are stored in storage.
				if (currencyType == CurrencyType.StoredItem)
				{
					BoardStorageManager.Instance.UnstoreItem(itemId, quantity);
				}
				else
				{
					var currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();
					currencyManager.SpendCurrency(quantity, currencyType);
				}
			}
		}

		private bool CanAwardItems(int itemId, int quantity, string trackingNote)
		{
			var boardStorageManager = BoardStorageManager.Instance;
			if (!boardStorageManager.CanStoreBoardItem(itemId, quantity))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The award goes into board storage with no capacity check; CanAwardItems checks
		/// beforehand that it can be stored.
		/// </summary>
		private void AwardItems(int itemId, int quantity)
		{
			// Now store or give the difference based on the board storage capacity
			ItemReward itemReward = new ItemReward(itemId, quantity, applyItemReward: true, checkStorageCapacity: false);
			itemReward.Apply();
		}

		/// <summary>
		/// Converts the packages still owed (required minus progress, e.g. 5 − 2 = 3) into a favor
		/// cost, then spends that favor and adds the matching amount of the order's currency.
		/// </summary>
		private void BuyPackages(CurrencyType currencyType, int requiredCount, int progress)
		{
			// Figure out how many packages that the user is still required to deliver.
			var numberOfRequiredPackages = requiredCount - progress;

			// Can't buy stored items.
			if (currencyType == CurrencyType.StoredItem || numberOfRequiredPackages <= 0)
			{
				return;
			}

			var currencyPackageConverter = CurrencyPackageConverterFactory.GetCurrencyPackageConverter();
			
			var items = currencyPackageConverter.PurchaseListForCurrency(numberOfRequiredPackages, currencyType);
			var favor = currencyPackageConverter.RewardAmountForCurrency(numberOfRequiredPackages, currencyType);
			var favorCost = currencyPackageConverter.FavorCostForCurrency(numberOfRequiredPackages, currencyType);
			
			if (items.Count() > 0)
			{
				// Save buy item change event to persist buy changes to server
				var buyAllItemsChangeEventMessage = new BuyAllItemsChangeEventMessage(AppBuyAllItemsChangeEventSource.REPAIR_ORDER_SET);
				buyAllItemsChangeEventMessage.itemIds = new List<int>();
				buyAllItemsChangeEventMessage.quantities = new List<int>();
				foreach (var item in items)
				{
					buyAllItemsChangeEventMessage.itemIds.Add(item.ItemId);
					buyAllItemsChangeEventMessage.quantities.Add(item.Quantity);
				}

				ChangeEventController.Instance.AddChangeEvent(buyAllItemsChangeEventMessage);
			}

			var currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();
			// These spends happen even when the purchase list is empty and no buy event is
			// recorded.
			currencyManager.SpendCurrency(favorCost, CurrencyType.Coin);
			currencyManager.AddCurrency(favor, currencyType);
		}
		#endregion
	}
}
