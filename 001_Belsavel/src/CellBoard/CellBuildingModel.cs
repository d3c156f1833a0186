using System;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Currency;
using Belsavel.Items;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// The building of one board cell: when it finishes, how far it has come, and speeding it up
    /// for credits. The cell's startTime holds the time the building is done.
    /// </summary>
    public class CellBuildingModel : ICellBuildingModel
    {
        protected ICellMessage _cellMessage;

        /// <summary>
        /// The cell is looked up once here; every later read and write goes to that message.
        /// </summary>
        public CellBuildingModel(ulong cellId)
        {
            _cellMessage = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(cellId);
        }

        public ICellMessage CellMessage
        {
            get { return _cellMessage; }
        }

        public ICellBoardItem CellBoardItem
        {
            get { return ItemFactory.LoadById<ICellBoardItem>(_cellMessage.BaseCell.itemId); }
        }

        public string BuildingItemName
        {
            get { return ItemFactory.LoadById<IItem>(_cellMessage.BaseCell.itemId).Name; }
        }

        public string BuildingItemImageName
        {
            get { return CellBoardItem.Thumbnail; }
        }

        public long MatureTime
        {
            get { return _cellMessage.BaseCell.startTime; }
        }

        public long BuildStartTime
        {
            get { return MatureTime - Maturity; }
        }

        /// <summary>
        /// Never below zero.
        /// </summary>
        public long TimeLeft
        {
            get { return Math.Max(0L, _cellMessage.BaseCell.BuildingTimeLeft()); }
        }

        public virtual long Maturity
        {
            get { return CellBoardItem.BuildMaturity; }
        }

        public long TimeElapsed
        {
            get { return Maturity - TimeLeft; }
        }

        public virtual int FertilizeCost
        {
            get { return CellBoardItem.BuildFertilizeCost; }
        }

        public bool IsBuilding
        {
            get { return _cellMessage.BaseCell.IsBeingBuilt(); }
        }

        /// <summary>
        /// The credits the user still lacks to speed the building up; zero when they have enough.
        /// </summary>
        public int FertilizeCurrencyMissing
        {
            get { return Math.Max(0, FertilizeCost - LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.Credits)); }
        }

        /// <summary>
        /// Finishes the building now for its fertilize cost in credits, which the event carries.
        /// Fails, changing nothing, when the cell is not building or the user cannot pay.
        /// </summary>
        public bool FertilizeBuilding()
        {
            if (!IsBuilding)
            {
                return false;
            }

            int fertilizeCost = FertilizeCost;
            if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(fertilizeCost, CurrencyType.Credits))
            {
                return false;
            }

            var fertilizeEvent = new FertilizeBuildingChangeEventMessage();
            fertilizeEvent.cellChangeEventMessage.cellId = _cellMessage.BaseCell.cellId;
            fertilizeEvent.proratedFertilizedCost = fertilizeCost;
            ChangeEventController.Instance.AddChangeEvent(fertilizeEvent);
            LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(fertilizeCost, CurrencyType.Credits);
            _cellMessage.BaseCell.startTime = TimeUtils.Now;
            _cellMessage.BaseCell.SetIsFertilized(true);
            return true;
        }
    }
}
