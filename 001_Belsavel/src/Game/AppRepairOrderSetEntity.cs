/*
 * Models a repair order set on the board: an order set holds numbered stages, and each stage holds
 * orders for an item or a currency. The App entities wrap static data messages. Each Cell entity
 * wraps one App entity, is tied to an AppCell, and lazily builds its children in the order order
 * set, stages, orders, handing down the cell, the ids and one shared delegate. Progress lives in
 * two places: ActiveStageId on the order set, from which each stage works out whether it is
 * complete, active or locked, and the required and fulfilled counts of each order, which are
 * restored from and saved to the cell's stored stage message. The start, complete, deliver and buy
 * actions each run a Can check that includes the delegate, then notify the delegate's matching On
 * method.
 */
using System.Collections.Generic;

using UnityEngine;

using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.EntityComponentSystem;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;
using Belsavel.LorreNo;
using Belsavel.UI;

namespace Belsavel.Game
{
	/// <summary>
	/// Wraps one order set data message. RewardComponent stays null until LoadComponents runs.
	/// </summary>
	public class AppRepairOrderSetEntity : S8Entity<AppRepairOrderSetEntityMessage>, IContainer<RewardComponentMessage>
	{
		#region S8Entity

		public AppRepairOrderSetEntity (AppRepairOrderSetEntityMessage dataSource) : base (dataSource) {}

		/// <summary>
		/// Hands out the raw reward message from the data source, not the RewardComponent built in
		/// LoadComponents.
		/// </summary>
		RewardComponentMessage IContainer<RewardComponentMessage>.GetContainedObject()
		{
			return _dataSource.rewardComponentMessage;
		}

		public int OrderSetId
		{
			get { return _dataSource.orderSetId; }
		}

		public int RepairableItemId
		{
			get { return _dataSource.repairableItemId; }
		}

		public int RepeatableItemId
		{
			get { return _dataSource.repeatableItemId; }
		}

		public RewardComponent RewardComponent { get; private set; }

		public string RepairableItemName
		{
			get
			{
				// The item is looked up through ItemFactory on every read; nothing is cached.
				var item = ItemFactory.LoadById<IAppItem> (RepairableItemId);
				return item.Item.Name;
			}
		}

		public string RepeatableItemImagePath
		{
			get
			{
				var item = ItemFactory.LoadById<IAppItem> (RepeatableItemId);
				return item.CellBoardItem.Thumbnail;
			}
		}

		public List<AppRepairOrderSetStageEntityMessage> StageMessages
		{
			get { return _dataSource.stages; }
		}

		protected override void LoadComponents ()
		{
			RewardComponent = new RewardComponent ();
			AddComponent(RewardComponent);
		}

		#endregion

	}

	public class AppRepairOrderSetOrderEntity : S8Entity<AppRepairOrderSetOrderEntityMessage>
	{
		#region S8Entity

		public AppRepairOrderSetOrderEntity (AppRepairOrderSetOrderEntityMessage dataSource) : base (dataSource)
		{
			// The currency type is resolved once here from the required item id, so later reads of
			// CurrencyType do not query CellBoardItemManager again.
			CurrencyType = CellBoardItemManager.Instance.GetCurrencyType (dataSource.itemId);
		}

		public CurrencyType CurrencyType { get; private set; }

		public int OrderId
		{
			get { return _dataSource.orderId; }
		}

		public int RequiredItemId
		{
			get { return _dataSource.itemId; }
		}

		public int FixedCount
		{
			get { return _dataSource.fixedCount; }
		}

		public int VariableMinCount
		{
			get { return _dataSource.variableMinCount; }
		}

		public int VariableMaxCount
		{
			get { return _dataSource.variableMaxCount; }
		}

		public float VariableInventoryMultiplier
		{
			get { return _dataSource.variableInventoryMultiplier; }
		}

		protected override void LoadComponents () { }

		#endregion
	}

	public class AppRepairOrderSetStageEntity : S8Entity<AppRepairOrderSetStageEntityMessage>
	{
		#region S8Entity

		public AppRepairOrderSetStageEntity (AppRepairOrderSetStageEntityMessage dataSource) : base (dataSource) {}

		public int OrderSetId
		{
			get { return _dataSource.orderSetId; }
		}

		public int StageId
		{
			get { return _dataSource.stageId; }
		}

		public int RepeatableItemCount
		{
			get { return _dataSource.repeatableItemCount; }
		}

		/// <summary>
		/// These raw order messages become entity pairs in CellRepairOrderSetStageEntity.Orders.
		/// </summary>
		public List<AppRepairOrderSetOrderEntityMessage> OrderMessages
		{
			get { return _dataSource.orders; }
		}

		protected override void LoadComponents () {}

		#endregion
	}

	/// <summary>
	/// Holds the per-cell, changing state of one order set: the active stage id and the completion
	/// flag. It also owns the stage entities, which read both values back.
	/// </summary>
	public class CellRepairOrderSetEntity : System.IComparable<CellRepairOrderSetEntity>
	{
		#region S8Entity

		IAppRepairOrderSetEntityDelegate _delegate;
		AppRepairOrderSetEntity _metaEntity;
		Dictionary<int, CellRepairOrderSetStageEntity> _stages;

		public CellRepairOrderSetEntity (AppRepairOrderSetEntity metaEntity, IAppRepairOrderSetEntityDelegate del)
		{
			_metaEntity = metaEntity;
			_delegate = del;
		}

		public int OrderSetId
		{
			get { return _metaEntity.OrderSetId; }
		}

		public int RepairableItemId
		{
			get { return _metaEntity.RepairableItemId; }
		}

		public int RepeatableItemId
		{
			get { return _metaEntity.RepeatableItemId; }
		}

		public RewardComponent RewardComponent
		{
			get { return _metaEntity.RewardComponent; }
		}

		public string RepairableItemName
		{
			get { return _metaEntity.RepairableItemName; }
		}

		public string RepeatableItemImagePath
		{
			get { return _metaEntity.RepeatableItemImagePath; }
		}

		public Dictionary<int, CellRepairOrderSetStageEntity> Stages
		{
			get
			{
				// Built on first read and keyed by StageId; Dictionary.Add throws on a repeated
				// stage id. Each stage copies this order set's Cell when it is built, so Cell
				// should be set by Setup before the first read.
				if (_stages == null)
				{
					_stages = new Dictionary<int, CellRepairOrderSetStageEntity> ();
					for (int i = 0; i < _metaEntity.StageMessages.Count; ++i)
					{
						var appEntity = new AppRepairOrderSetStageEntity (_metaEntity.StageMessages [i]);
						var cellEntity = new CellRepairOrderSetStageEntity (appEntity, this, _delegate);
						_stages.Add (cellEntity.StageId, cellEntity);
					}
				}
				return _stages;
			}
		}

		public CellRepairOrderSetStageEntity FirstStage
		{
			get { return Stages.First ().Value; }
		}

		/// <summary>
		/// Binds the set to its cell and restores saved progress. Cell is assigned first because
		/// stages built during this call copy it. With no saved message, ActiveStageId keeps its
		/// value, 0 on a new entity. A saved stage id missing from Stages still sets ActiveStageId
		/// but restores no orders.
		/// </summary>
		public void Setup (AppCell cell)
		{
			Cell = cell;
			var message = cell.AppCellInfo.userRepairOrderSetStageMessage;
			if (message == null)
			{
				return;
			}
			ActiveStageId = message.stageId;

			if (!Stages.ContainsKey (ActiveStageId))
			{
				return;
			}

			var stageEntity = Stages [ActiveStageId];
			stageEntity.Setup (message);
		}

		public AppCell Cell { get; private set; }

		/// <summary>
		/// 0 means no stage has started. Stages compare their own StageId with this value to tell
		/// complete, active and locked apart.
		/// </summary>
		public int ActiveStageId { get; set; }

		/// <summary>
		/// Set only by CompleteOrderSet and never cleared here; once true it blocks
		/// CanStartOrderSet.
		/// </summary>
		public bool IsComplete { get; private set; }

		public CellRepairOrderSetStageEntity ActiveStage
		{
			get
			{
				// Null when ActiveStageId is 0 or names no known stage; the helpers below check
				// for that before use.
				if (Stages.ContainsKey (ActiveStageId))
				{
					return Stages [ActiveStageId];
				}
				return null;
			}
		}

		public int RepeatableItemOwnedCount
		{
			get { return BoardStorageManager.Instance.GetNumberInStorage (RepeatableItemId); }
		}

		public int RepeatableItemFavorCost
		{
			get
			{
				var item = ItemFactory.LoadById<IAppItem> (RepeatableItemId);
				return item.CellBoardItem.FavorCost;
			}
		}

		public bool HasStarted
		{
			get { return ActiveStageId != 0; }
		}

		/// <summary>
		/// Caps repeatable items in storage at the active stage's count. With a count of 5 and 4
		/// owned, a quantity of 1 passes and 2 fails. With no active stage the result is false.
		/// </summary>
		public bool CanStoreRepeatableItem (int quantity = 1)
		{
			if (ActiveStage == null)
			{
				return false;
			}
			return RepeatableItemOwnedCount + quantity <= ActiveStage.RepeatableItemCount;
		}

		public bool CanStartOrderSet ()
		{
			// Needs no saved stage on the cell, an unlocked cell, an incomplete set and the
			// delegate's consent. The delegate is asked last, and Cell must already be set by
			// Setup.
			return Cell.AppCellInfo.userRepairOrderSetStageMessage == null &&
				!Cell.IsRepairOrderSetLocked &&
				!IsComplete &&
				_delegate.CanStartOrderSet (this);
		}

		public bool StartOrderSet ()
		{
			if (!CanStartOrderSet ())
			{
				return false;
			}
			// Only notifies the delegate; ActiveStageId changes in the stage's StartStage, not
			// here.
			_delegate.OnStartOrderSet (this);
			return true;
		}

		public bool CanCompleteOrderSet ()
		{
			return _delegate.CanCompleteOrderSet (this);
		}

		public bool CompleteOrderSet ()
		{
			if (!CanCompleteOrderSet ())
			{
				return false;
			}
			// IsComplete is set before the delegate is told, so the delegate already sees the set
			// as complete.
			IsComplete = true;
			_delegate.OnCompleteOrderSet (this);
			return true;
		}

		public bool CanActiveStageComplete ()
		{
			if (ActiveStage == null)
			{
				return false;
			}
			return ActiveStage.CanCompleteStage ();
		}

		public bool CanAnyOrderDeliver ()
		{
			if (ActiveStage == null)
			{
				return false;
			}
			return ActiveStage.CanAnyOrderDeliver ();
		}

		// IComparable

		public int CompareTo (CellRepairOrderSetEntity other)
		{
			return OrderSetId.CompareTo (other.OrderSetId);
		}
		#endregion
	}

	/// <summary>
	/// Holds the per-cell state of one order. RequiredCount and FulfilledCount live here, while
	/// ids, count limits and currency type come from the static entity.
	/// </summary>
	public class CellRepairOrderSetOrderEntity : System.IComparable<CellRepairOrderSetOrderEntity>
	{
		#region S8Entity

		IAppRepairOrderSetEntityDelegate _delegate;
		AppRepairOrderSetOrderEntity _metaEntity;

		public CellRepairOrderSetOrderEntity (AppRepairOrderSetOrderEntity metaEntity, CellRepairOrderSetStageEntity parentCellEntity, IAppRepairOrderSetEntityDelegate del)
		{
			_metaEntity = metaEntity;
			StageEntity = parentCellEntity;
			_delegate = del;

			// Cell and OrderSetId are copied once here, so later changes on the stage are not
			// seen.
			Cell = parentCellEntity.Cell;
			OrderSetId = parentCellEntity.OrderSetId;
		}

		CellRepairOrderSetStageEntity StageEntity { get; set; }

		public CurrencyType CurrencyType
		{
			get { return _metaEntity.CurrencyType; }
		}

		public int OrderId
		{
			get { return _metaEntity.OrderId; }
		}

		public int RequiredItemId
		{
			get { return _metaEntity.RequiredItemId; }
		}

		public int FixedCount
		{
			get { return _metaEntity.FixedCount; }
		}

		public int VariableMinCount
		{
			get { return _metaEntity.VariableMinCount; }
		}

		public int VariableMaxCount
		{
			get { return _metaEntity.VariableMaxCount; }
		}

		public float VariableInventoryMultiplier
		{
			get { return _metaEntity.VariableInventoryMultiplier; }
		}

		public void Setup (UserRepairOrderSetOrderMessage message)
		{
			// Restores saved counts; the stage's Setup calls this.
			RequiredCount = message.requiredCount;
			FulfilledCount = message.fulfilledCount;
		}

		public UserRepairOrderSetOrderMessage GetProtobufMessage ()
		{
			// The stage's GetProtobufMessage collects these, and StartStage stores the result on
			// the cell.
			var orderId = OrderId;
			var itemId = RequiredItemId;
			var count = RequiredCount;
			var fulfilled = FulfilledCount;
			return new UserRepairOrderSetOrderMessage (orderId, itemId, count, fulfilled);
		}

		public AppCell Cell { get; private set; }
		public int OrderSetId { get; private set; }

		/// <summary>
		/// Set only by Setup or UpdateRequiredCountFromStorage. While both counts are still 0,
		/// WasDelivered reads true.
		/// </summary>
		public int RequiredCount { get; private set; }
		public int FulfilledCount { get; set; }

		public int MissingCount
		{
			get
			{
				// Gives what is still needed after delivered and owned amounts, never below 0.
				// With required 10, fulfilled 0 and owned 4 the result is 6; with owned 12 it is
				// 0.
				var remaining = RequiredCount - FulfilledCount;
				return Mathf.Max (0, remaining - OwnedCount);
			}
		}

		public bool IsStageLocked
		{
			get { return StageEntity.IsLocked; }
		}

		public int OwnedCount
		{
			get
			{
				// Items are counted in board storage; any other currency type is read from the
				// currency manager's balance.
				if (CurrencyType == CurrencyType.Item)
				{
					return BoardStorageManager.Instance.GetNumberInStorage (RequiredItemId);
				}
				return LegacyCurrencyManagerFactory.GetCurrencyManager ().CurrencyAmount (CurrencyType);
			}
		}

		public int Progress
		{
			get
			{
				// A delivered order shows as full. Otherwise owned is clamped to 0..RequiredCount,
				// so owning 15 of 10 shows 10.
				if (WasDelivered)
				{
					return RequiredCount;
				}
				return Mathf.Clamp (OwnedCount, 0, RequiredCount);
			}
		}

		public bool WasDelivered
		{
			get { return FulfilledCount >= RequiredCount; }
		}

		public int FavorCost
		{
			get
			{
				// A delivered order costs nothing. An item costs its per-item favor cost times
				// MissingCount, so 3 missing at 4 each gives 12.
				if (WasDelivered)
				{
					return 0;
				}

				if (CurrencyType == CurrencyType.Item)
				{
					var item = ItemFactory.LoadById<ICellBoardItem> (RequiredItemId);
					return item.FavorCost * MissingCount;
				}

				var converter = CurrencyPackageConverterFactory.GetCurrencyPackageConverter ();
				// Like the item branch, this charges only for the missing amount.
				return converter.FavorCostForCurrency (MissingCount, CurrencyType);
			}
		}

		public void UpdateRequiredCountFromStorage ()
		{
			// A positive FixedCount wins outright. Otherwise the count scales with what is owned:
			// owned 7 and multiplier 1.2 give 8.4, which rounds to 8 and is then clamped to the
			// min and max. Owning 0 with a min of 5 gives 5.
			if (FixedCount > 0)
			{
				RequiredCount = FixedCount;
				return;
			}
			var newCount = Mathf.RoundToInt (OwnedCount * VariableInventoryMultiplier);
			RequiredCount = Mathf.Clamp (newCount, VariableMinCount, VariableMaxCount);
		}

		public bool CanDeliver ()
		{
			// Ownership is checked first, so the delegate is asked only when enough is held.
			return OwnedCount >= RequiredCount && _delegate.CanDeliverOrder (this);
		}

		public bool Deliver ()
		{
			if (!CanDeliver ())
			{
				return false;
			}
			// The delegate is notified before FulfilledCount rises, so it still sees the order as
			// undelivered. Delivery always fills the whole RequiredCount.
			_delegate.OnDeliverOrder (this);
			FulfilledCount = RequiredCount;
			return true;
		}

		public bool CanDeliverOrderWithFavor ()
		{
			// Unlike CanDeliver, ownership is not checked here; the delegate's answer is the whole
			// result.
			return _delegate.CanDeliverOrderWithFavor (this);
		}

		public bool DeliverWithFavor ()
		{
			if (!CanDeliverOrderWithFavor ())
			{
				return false;
			}
			_delegate.OnDeliverOrderWithFavor (this);
			FulfilledCount = RequiredCount;
			return true;
		}

		// IComparable

		public int CompareTo (CellRepairOrderSetOrderEntity other)
		{
			return OrderId.CompareTo (other.OrderId);
		}
	}

	#endregion

	/// <summary>
	/// Holds the per-cell state of one stage. Complete, active and locked come from comparing
	/// StageId with the parent's ActiveStageId.
	/// </summary>
	public class CellRepairOrderSetStageEntity : System.IComparable<CellRepairOrderSetStageEntity>
	{
		#region S8Entity

		IAppRepairOrderSetEntityDelegate _delegate;
		AppRepairOrderSetStageEntity _metaEntity;
		Dictionary<int, CellRepairOrderSetOrderEntity> _orders;

		public CellRepairOrderSetStageEntity (AppRepairOrderSetStageEntity metaEntity, CellRepairOrderSetEntity parentCellEntity, IAppRepairOrderSetEntityDelegate del)
		{
			_metaEntity = metaEntity;
			OrderSetEntity = parentCellEntity;
			_delegate = del;
			// Cell and the item ids are copied from the parent once. A parent without a Cell yet
			// leaves Cell null here and in every order built from this stage.
			Cell = parentCellEntity.Cell;
			RepeatableItemId = parentCellEntity.RepeatableItemId;
			RepairableItemId = parentCellEntity.RepairableItemId;
		}

		CellRepairOrderSetEntity OrderSetEntity { get; set; }

		public int OrderSetId
		{
			get { return _metaEntity.OrderSetId; }
		}

		public int StageId
		{
			get { return _metaEntity.StageId; }
		}

		public int RepeatableItemCount
		{
			get { return _metaEntity.RepeatableItemCount; }
		}

		public CellRepairOrderSetStageEntity PreviousStage
		{
			get
			{
				// Neighbouring stages are found by StageId minus or plus one. The result is null
				// past either end or across a gap in the ids.
				var previousStageId = StageId - 1;
				if (OrderSetEntity.Stages.ContainsKey (previousStageId))
				{
					return OrderSetEntity.Stages [previousStageId];
				}
				return null;
			}
		}

		public CellRepairOrderSetStageEntity NextStage
		{
			get
			{
				var nextStageId = StageId + 1;
				if (OrderSetEntity.Stages.ContainsKey (nextStageId))
				{
					return OrderSetEntity.Stages [nextStageId];
				}
				return null;
			}
		}

		public Dictionary<int, CellRepairOrderSetOrderEntity> Orders
		{
			get
			{
				// Built on first read and keyed by OrderId; a repeated order id makes Add throw.
				if (_orders == null)
				{
					_orders = new Dictionary<int, CellRepairOrderSetOrderEntity> ();
					for (int i = 0; i < _metaEntity.OrderMessages.Count; ++i)
					{
						var appEntity = new AppRepairOrderSetOrderEntity (_metaEntity.OrderMessages [i]);
						var cellEntity = new CellRepairOrderSetOrderEntity (appEntity, this, _delegate);
						_orders.Add (cellEntity.OrderId, cellEntity);
					}
				}
				return _orders;
			}
		}

		public void Setup (UserRepairOrderSetStageMessage message)
		{
			// Restores counts only for the orders listed in the message; other orders keep their
			// current counts. An order id this stage lacks makes the dictionary indexer throw
			// KeyNotFoundException.
			if (message.orderMessages == null)
			{
				return;
			}
			for (int i = 0; i < message.orderMessages.Count; ++i)
			{
				var orderMessage = message.orderMessages [i];
				var orderEntity = Orders [orderMessage.orderId];
				orderEntity.Setup (orderMessage);
			}
		}

		public UserRepairOrderSetStageMessage GetProtobufMessage ()
		{
			var orderSetId = OrderSetId;
			var stageId = StageId;
			var ordersMessages = new List<UserRepairOrderSetOrderMessage> ();
			// wasCompleted reflects ActiveStageId at the moment of the call.
			var wasCompleted = IsComplete;
			foreach (var entry in Orders)
			{
				UserRepairOrderSetOrderMessage message = entry.Value.GetProtobufMessage ();
				ordersMessages.Add (message);
			}
			return new UserRepairOrderSetStageMessage (orderSetId, stageId, ordersMessages, wasCompleted);
		}

		public AppCell Cell { get; private set; }

		public int RepeatableItemId { get; private set; }

		public int RepairableItemId { get; private set; }

		public bool IsComplete
		{
			// With ActiveStageId 2, stage 1 is complete, stage 2 is active and stage 3 is locked.
			// With 0, every stage whose id is above 0 is locked.
			get { return OrderSetEntity.ActiveStageId > StageId; }
		}

		public bool IsActive
		{
			get { return OrderSetEntity.ActiveStageId == StageId; }
		}

		public bool IsLocked
		{
			get { return OrderSetEntity.ActiveStageId < StageId; }
		}

		public int RepeatableItemFavorCost
		{
			get { return OrderSetEntity.RepeatableItemFavorCost; }
		}

		public int RepeatableItemOwnedCount
		{
			get { return OrderSetEntity.RepeatableItemOwnedCount; }
		}

		public string RepeatableItemImagePath
		{
			get { return OrderSetEntity.RepeatableItemImagePath; }
		}

		// Totals

		public int FavorCost
		{
			get
			{
				// Totals the cost of finishing by favor: each order's own favor cost plus the
				// missing repeatable items at their unit cost. Orders at 30 and 0 plus 2 missing
				// items at 5 each give 40.
				var totalFavorCost = 0;
				foreach (var entry in Orders)
				{
					var orderEntity = entry.Value;
					totalFavorCost += orderEntity.FavorCost;
				}
				totalFavorCost += MissingRepeatableItemCount * RepeatableItemFavorCost;
				return totalFavorCost;
			}
		}

		public int MissingRepeatableItemCount
		{
			// Owning 3 of 5 gives 2 missing, and RepeatableItemProgress then reports 3.
			get { return Mathf.Max (RepeatableItemCount - OrderSetEntity.RepeatableItemOwnedCount, 0); }
		}

		public int RepeatableItemProgress
		{
			get { return RepeatableItemCount - MissingRepeatableItemCount; }
		}

		// Repeatable Items

		public bool CanStoreRepeatableItem (int quantity = 1)
		{
			// Only the active stage may take repeatable items; the order set applies the storage
			// cap.
			return IsActive && OrderSetEntity.CanStoreRepeatableItem (quantity);
		}

		public bool CanBuyRepeatableItem (int quantity = 1)
		{
			// The delegate is asked only after storage room is confirmed.
			return CanStoreRepeatableItem (quantity) && _delegate.CanBuyRepeatableItem (this, quantity);
		}

		public bool BuyRepeatableItem (int quantity = 1)
		{
			if (!CanBuyRepeatableItem (quantity))
			{
				return false;
			}
			_delegate.OnBuyRepeatableItem (this, quantity);
			return true;
		}

		// Stage States

		public bool CanStartStage ()
		{
			// The delegate is asked first. Before any stage has started, only the first stage may
			// start; after that, only the stage whose id directly follows the active one.
			if (!_delegate.CanStartStage (this))
			{
				return false;
			}

			if (!OrderSetEntity.HasStarted)
			{
				return StageId == OrderSetEntity.FirstStage.StageId;
			}

			// Assumes consecutive stage ids; with no stage at StageId - 1 the stage cannot start.
			var previousStage = PreviousStage;
			return previousStage != null && previousStage.StageId == OrderSetEntity.ActiveStageId;
		}

		public bool StartStage ()
		{
			if (!CanStartStage ())
			{
				return false;
			}

			// Required counts are fixed from current storage before the stage becomes active, so
			// the saved message below carries them.
			foreach (var entry in Orders)
			{
				var entity = entry.Value;
				entity.UpdateRequiredCountFromStorage ();
			}

			// ActiveStageId must change before GetProtobufMessage runs so the saved message marks
			// this stage as not complete. The delegate is told last, once the cell holds the new
			// state.
			OrderSetEntity.ActiveStageId = StageId;
			OrderSetEntity.Cell.AppCellInfo.userRepairOrderSetStageMessage = GetProtobufMessage ();
			_delegate.OnStartStage (this);
			return true;
		}

		public bool CanCompleteStage ()
		{
			if (IsComplete)
			{
				return false;
			}

			// Every order must already be delivered or be deliverable now, and storage must hold
			// the stage's repeatable item count.
			foreach (var entry in Orders)
			{
				var entity = entry.Value;
				if (!entity.WasDelivered && !entity.CanDeliver ())
				{
					return false;
				}
			}

			return OrderSetEntity.RepeatableItemOwnedCount >= RepeatableItemCount;
		}

		public bool CompleteStage ()
		{
			if (!CanCompleteStage ())
			{
				return false;
			}
			// Deliver re-checks each order and calls the delegate once per order before stage
			// completion is reported; ActiveStageId is not advanced in this method.
			foreach (var entry in Orders)
			{
				var entity = entry.Value;
				if (!entity.WasDelivered)
				{
					entity.Deliver ();
				}
			}
			_delegate.OnCompleteStage (this);
			return true;
		}

		public bool CanCompleteStageWithFavor ()
		{
			return _delegate.CanCompleteStageWithFavor (this);
		}

		public bool CompleteStageWithFavor ()
		{
			if (!CanCompleteStageWithFavor ())
			{
				return false;
			}
			// The delegate is told first. Then every order is marked fully delivered without
			// checking ownership and without calling Deliver.
			_delegate.OnCompleteStageWithFavor (this);
			foreach (var entry in Orders)
			{
				var entity = entry.Value;
				entity.FulfilledCount = entity.RequiredCount;
			}
			return true;
		}

		public bool CanCompleteOrderSet ()
		{
			return OrderSetEntity.CanCompleteOrderSet ();
		}

		public bool CompleteOrderSet ()
		{
			return OrderSetEntity.CompleteOrderSet ();
		}

		public bool CanAnyOrderDeliver ()
		{
			foreach (var entry in Orders)
			{
				var entity = entry.Value;
				// Returns true as soon as one undelivered order can be delivered; orders already
				// delivered are skipped.
				if (entity.CanDeliver () && !entity.WasDelivered)
				{
					return true;
				}
			}
			return false;
		}

		// IComparable

		public int CompareTo (CellRepairOrderSetStageEntity other)
		{
			return StageId.CompareTo (other.StageId);
		}

		#endregion
	}
}
