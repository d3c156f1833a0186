/*
 * Per-cell crafting model that reads the cell message from the shared board when it is
 * constructed. It checks whether a craft can start and then performs it: charge, consume parts,
 * queue a change event, run the quest hook, then stamp the cell with the craft id and start time.
 * It also fertilizes a running craft. Each step is virtual so subclasses can change checks or side
 * effects. Craft timing comes from the cell's start time and the craft's hooked maturity. The
 * craft message is cached until a new craft starts.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Items;
using Belsavel.Events;
using UnityEngine;
namespace Belsavel.Crafting
{
	public class CraftModel : ICraftModel
	{
		public delegate void CellCraftStartCallback(ulong cellId, int craftId);

		/// <summary>
		/// It starts as an empty delegate, so StartCraft can invoke it without a null check.
		/// </summary>
		public static CellCraftStartCallback OnCellCraftStarted = delegate {};

		protected ICellMessage _cellMessage;
		protected ICraftMessage _craftMessage;

		public CraftModel(ulong cellId)
		{
			_cellMessage = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(cellId);
		}

		protected ulong CellId
		{
			get { return _cellMessage.BaseCell.cellId; }
		}

		protected virtual bool CanStartCraft(int craftId)
		{
			CraftList craftList = GameContextModel<CraftDictionaryMessage, CraftList>.Instance;
			if (!craftList.ContainsKey(craftId))
			{
				return false;
			}

			if (!CanCellStartCraft(craftId))
			{
				return false;
			}

			if (!HasAllPartsForCraft(craftId))
			{
				return false;
			}

			// A craft below the player's level still passes if IsCraftUnlocked is true. The base
			// IsCraftUnlocked always returns true, so in this class the level never blocks a
			// craft.
			if (!CraftUtils.IsLevelHighEnoughForCraft(craftId) &&
			    !IsCraftUnlocked(craftId))
			{
				return false;
			}

			if (!CraftUtils.CanAffordCraft(craftId))
			{
				return false;
			}

			return true;
		}

		protected virtual bool CanCellStartCraft(int craftId)
		{
			if (_cellMessage.BaseCell.IsReady() == false)
			{
				return false;
			}

			// A cell can start a craft only when it is empty: no running craft and no uncollected
			// secondary item.
			if (_cellMessage.BaseCell.craftId > 0)
			{
				return false;
			}

			if (_cellMessage.BaseCell.secondaryItemId > 0)
			{
				return false;
			}

			return true;
		}

		protected virtual bool HasAllPartsForCraft(int craftId)
		{
			return CraftUtils.HasAllPartsForCraft(craftId);
		}

		protected virtual bool IsCraftUnlocked(int craftId)
		{
			return true;
		}

		public virtual bool StartCraft(int craftId)
		{
			if (!CanStartCraft(craftId))
			{
				return false;
			}

			// All checks passed above, so charging and consuming parts run before the cell is
			// stamped; the cell records the craft only after payment.
			ChargeForCraft(craftId);
			ConsumePartsForCraft(craftId);
			SendChangeEventForCraft(craftId, CellId);
			TrackQuestForCraft(craftId, CellId);

			_cellMessage.BaseCell.startTime = TimeUtils.Now;
			_cellMessage.BaseCell.craftId = craftId;
			// The cached message belongs to the previous craft; clearing it makes CraftMessage
			// reload for the new craft id.
			_craftMessage = null;

			EventManager.Broadcast(new StartCraftEvent(craftId));
			EventManager.Broadcast(new StartCraftWithItemIdEvent(_cellMessage.BaseCell.itemId));
			OnCellCraftStarted(_cellMessage.BaseCell.cellId, craftId);
			return true;
		}

		protected virtual void ChargeForCraft(int craftId)
		{
			CraftUtils.ChargeForCraft(craftId);
		}

		protected virtual void ConsumePartsForCraft(int craftId)
		{
			CraftUtils.ConsumePartsForCraft(craftId);
		}

		protected virtual void SendChangeEventForCraft(int craftId, ulong cellId)
		{
			Core.ChangeEvents.StartCraftChangeEventMessage evt = new Core.ChangeEvents.StartCraftChangeEventMessage(craftId, cellId);
			Core.ChangeEvents.ChangeEventController.Instance.AddChangeEvent(evt);
		}

		protected virtual void TrackQuestForCraft(int craftId, ulong cellId)
		{
			// Override this to track the quest
		}

		public virtual bool Fertilize()
		{
			if (!CanFertilize())
			{
				return false;
			}

			// The change event is queued before credits are spent. FertilizeCost here is the
			// craft's unprorated cost.
			SendFertilizeChangeEvent();
			LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(FertilizeCost, CurrencyType.Credits);
			_cellMessage.BaseCell.SetIsFertilized(true);

			return true;
		}

		protected bool CanFertilize()
		{
			if (!CanCellBeFertilized())
			{
				return false;
			}

			if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(FertilizeCost, CurrencyType.Credits))
			{
				return false;
			}

			return true;
		}

		protected virtual bool CanCellBeFertilized()
		{
			if (_cellMessage.BaseCell.IsReady() == false)
			{
				return false;
			}

			// A cell can be fertilized only while a known craft is running and no secondary item
			// is waiting.
			if (_cellMessage.BaseCell.craftId <= 0)
			{
				return false;
			}

			if (_cellMessage.BaseCell.startTime <= 0)
			{
				return false;
			}

			if (_cellMessage.BaseCell.secondaryItemId > 0)
			{
				return false;
			}

			if (!GameContextModel<CraftDictionaryMessage, CraftList>.Instance.ContainsKey(_cellMessage.BaseCell.craftId))
			{
				return false;
			}

			// Fertilizing is refused once done, or when no time is left.
			if (_cellMessage.BaseCell.IsFertilized() || CraftTimeRemaining <= 0)
			{
				return false;
			}

			return true;
		}

		protected virtual void SendFertilizeChangeEvent()
		{
			Core.ChangeEvents.FertilizeCraftChangeEventMessage evt = new Core.ChangeEvents.FertilizeCraftChangeEventMessage(_cellMessage.BaseCell.cellId);
			Core.ChangeEvents.ChangeEventController.Instance.AddChangeEvent(evt);
		}

		protected ICraftMessage CraftMessage
		{
			get
			{
				if (_craftMessage == null)
				{
					// LoadById returns null for an unknown id, so FertilizeCost and CraftMaturity
					// fall back to 0.
					_craftMessage = GameContextModel<CraftDictionaryMessage, CraftList>.Instance.LoadById(_cellMessage.BaseCell.craftId);
				}

				return _craftMessage;
			}
		}

		public virtual int FertilizeCost
		{
			get
			{
				if (CraftMessage == null)
				{
					return 0;
				}

				return CraftMessage.BaseCraft.fertilizeCost;
			}
		}

		public virtual int CraftMaturity
		{
			get
			{
				if (CraftMessage == null)
				{
					return 0;
				}

				// Goes through GetMaturity, so maturity hooks apply here.
				return CraftMessage.BaseCraft.GetMaturity();
			}
		}

		public int CraftTimeElapsed
		{
			get
			{
				// A start time of 0 means no craft is running, so no time has elapsed.
				if (_cellMessage.BaseCell.startTime == 0)
				{
					return 0;
				}

				return (int)(TimeUtils.Now - _cellMessage.BaseCell.startTime);
			}
		}

		public int CraftTimeRemaining
		{
			// Clamped at zero. Example: maturity 300 and 120 seconds elapsed gives 180; 400
			// seconds elapsed gives 0.
			get { return Mathf.Max(0, CraftMaturity - CraftTimeElapsed); }
		}
	}
}
