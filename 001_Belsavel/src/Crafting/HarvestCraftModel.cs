/*
 * Per-cell harvesting. It first checks that the cell holds a known, started craft and has no
 * pending secondary item. It then queues a change event naming the product, notifies listeners,
 * and clears the craft state. The product id is written into secondaryItemId and handed to
 * StoreProductIfNecessary. A failed check records error code -1.
 */
using System;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.ErrorHandling;
using Belsavel.Events;
using Belsavel.Items;

namespace Belsavel.Crafting
{
	public class HarvestCraftModel : IErrorTracker, IHarvestCraftModel
	{
		public delegate void CellHarvestCallback(ulong cellId, int craftId, int productItemId);

		/// <summary>
		/// It starts as an empty delegate, so HarvestCraft can invoke it without a null check.
		/// </summary>
		public static CellHarvestCallback CellHarvested = delegate {};

		protected ICellMessage _cellMessage;
		protected int _errorCode;

		public HarvestCraftModel(ulong cellId)
		{
			_cellMessage = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(cellId);
		}

		protected int CraftId
		{
			// This is read live from the cell, so it is 0 once HarvestCraft has cleared the cell.
			get { return _cellMessage.BaseCell.craftId; }
		}

		protected ulong CellId
		{
			get { return _cellMessage.BaseCell.cellId; }
		}

		public virtual bool CanHarvestCraft()
		{
			if (!GameContextModel<CraftDictionaryMessage, CraftList>.Instance.ContainsKey(CraftId))
			{
				return false;
			}

			if (!CanCellHarvestCraft())
			{
				return false;
			}

			return true;
		}

		protected virtual bool CanCellHarvestCraft()
		{
			if (_cellMessage.BaseCell.IsReady() == false)
			{
				return false;
			}

			if (_cellMessage.BaseCell.craftId <= 0)
			{
				return false;
			}

			// An uncollected secondary item blocks a new harvest.
			if (_cellMessage.BaseCell.secondaryItemId > 0)
			{
				return false;
			}

			if (_cellMessage.BaseCell.startTime <= 0)
			{
				return false;
			}

			return true;
		}

		public virtual bool HarvestCraft()
		{
			if (!CanHarvestCraft())
			{
				// -1 is the only code set here; a successful harvest leaves any earlier code
				// unchanged.
				_errorCode = -1;
				return false;
			}

			ICraftMessage craftMessage = GameContextModel<CraftDictionaryMessage, CraftList>.Instance[CraftId];
			int productItemId = craftMessage.BaseCraft.product.itemId;

			Core.ChangeEvents.HarvestCraftChangeEventMessage message = new Core.ChangeEvents.HarvestCraftChangeEventMessage(CellId, productItemId);
			Core.ChangeEvents.ChangeEventController.Instance.AddChangeEvent(message);

			// Listeners run before the cell is cleared, so CraftId still holds the harvested craft
			// here and in the broadcast below.
			HarvestCraftModel.CellHarvested(CellId, CraftId, productItemId);
			EventManager.Broadcast(new HarvestCraftEvent(CraftId));

			_cellMessage.BaseCell.craftId = 0;
			_cellMessage.BaseCell.startTime = 0;
			_cellMessage.BaseCell.secondaryItemId = productItemId;
			// The fertilized flag is reset so the next craft starts unfertilized.
			_cellMessage.BaseCell.SetIsFertilized(false);
			StoreProductIfNecessary();

			return true;
		}

		public virtual int ErrorCode()
		{
			return _errorCode;
		}

		/// <summary>
		/// Reads the product from the cell's secondary item, where HarvestCraft has just put it.
		/// </summary>
		protected virtual void StoreProductIfNecessary()
		{
			int productItemId = _cellMessage.BaseCell.secondaryItemId;

			ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(productItemId);
			if (!item.IsValid())
			{
				return;
			}

			// An invalid or on-board product stays in secondaryItemId, which then blocks new
			// crafts and harvests on this cell until it is collected.
			if (item.IsOnBoardItem)
			{
				// It's already on the board, no need to store it.
				return;
			}

			_cellMessage.BaseCell.secondaryItemId = 0;
			throw new NotImplementedException("Missing Storing the item and sending a change event.");
		}
	}
}
