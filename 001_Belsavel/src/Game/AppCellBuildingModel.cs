/*
 * Extends the building cell model with app-specific rules. A house's maturity can come from a
 * schedule keyed by city hall level, and the instant-finish cost is prorated from maturity and
 * remaining time. Finalizing needs a valid item, plus a road connection when the item requires
 * one. Finishing by tap queues a change event, clears the local needs-tap flag and broadcasts an
 * item update.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.Game.Items;
using Belsavel.Game.ChangeEvents;

using Belsavel.UI;

using Belsavel.Events;

namespace Belsavel.Game
{
    public class AppCellBuildingModel : CellBuildingModel
    {
        /// <summary>
        /// Casts the base cell message, so a message of any other type throws InvalidCastException
        /// here.
        /// </summary>
        public AppCellMessage AppCellMessage
        {
            get
            {
                return (AppCellMessage)_cellMessage;
            }
        }
        public bool NeedsTap
        {
            get
            {
                return AppCellMessage.needsTap;
            }
        }
        /// <summary>
        /// Both the house check and a non-empty schedule are needed; with an empty schedule even a
        /// house falls back to the base maturity.
        /// </summary>
        public override long Maturity
        { 
            get 
            {
                // Is the building a house and do we have a maturity schedule based on city hall level?
                if (AppCellMessage.IsHouse() && GameContextModel<AppConstantsMessage, AppConstants>.Instance.HouseBuildMaturityPerCityHallLevelSchedule.Count > 0)
                {
                    // Yes, get the maturity based on city hall level...
                    return GameContextModel<AppConstantsMessage, AppConstants>.Instance.HouseBuildMaturityPerCityHallLevelSchedule.GetCurrentValue(GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel, 0);
                }
                else
                {
                    // No, return default maturity...
                    return base.Maturity;
                }
            }
        }
        public AppCellBuildingModel(UInt64 cellId) : base(cellId)
        {
			
        }
        public void TapToFinishBuilding()
        {
			// The change event carries the base cell's cell id and item id.
			TapOnConstructedCellChangeEventMessage tapOnConstructedCellChangeEventMessage = new TapOnConstructedCellChangeEventMessage(CellMessage.BaseCell.cellId, CellMessage.BaseCell.itemId);
            Singleton<Belsavel.Core.ChangeEvents.ChangeEventController>.Instance.AddChangeEvent(tapOnConstructedCellChangeEventMessage);
            // The flag is cleared right after queuing the event, so NeedsTap reads false at once.
            AppCellMessage.needsTap = false;
            Events.EventManager.Broadcast<UpdateHaveItemEvent>(new UpdateHaveItemEvent(CellMessage.BaseCell.itemId));
        }

        public override int FertilizeCost
        {
            get
            { 
                int fertilizeCost = CellBoardItem.BuildFertilizeCost;
                // The starting cost is the item's BuildFertilizeCost, and Maturity and TimeLeft
                // are narrowed to int before proration.
                fertilizeCost = CurrencyConverterFactory.GetFactory().ProratedFertilizeCost((int)Maturity, fertilizeCost, (int)TimeLeft);
                return fertilizeCost;
            }
        }

        public bool CanFinalizeBuilding
        {
            get
            {
                AppCellMessage appCellMessage = CellMessage as AppCellMessage;

                // A non-app message or an invalid item blocks finalizing; road connectivity is
                // only checked for items flagged as needing it.
                if(appCellMessage == null || !appCellMessage.GetAppItem().IsValid())
                    return false;

                AppCell appCell = CellBoard.CellRegistry.Instance.GetCellById(appCellMessage.BaseCell.cellId) as AppCell;

                if(appCellMessage.GetAppItem().NeedsRoadConnection && !appCell.IsRoadConnected)
                    return false;

                return true;
            }
        }

        public string BuildingItemPrefabName
        {
            get
            {
                IAppItem buildingItem = Belsavel.Items.ItemFactory.LoadById<IAppItem>(CellBoardItem.ItemId);
                return buildingItem.UIImagePrefabName;
            }
        }
    }
}
