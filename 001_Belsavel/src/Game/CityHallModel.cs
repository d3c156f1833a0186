/*
 * Reads and changes the user's global city hall state in the game context and drives the upgrade
 * cycle for one city hall cell. UpgradeBuilding checks CanUpgrade, then UpgradeStart marks the
 * upgrade InProgress and spends coins. UpgradeSpedUp spends fertilizer and moves the upgrade to
 * Waiting. UpgradeCompleted sets it back to Inactive and raises the city hall level. Costs and
 * timings come from the level list entry for NextLevel, which is -1 when that level has no entry.
 * Revenue is computed from app constants and item summaries, scaled by the time since the last
 * collection.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Items;
using Belsavel.Currency;
using Belsavel.CellBoard;
using Belsavel.Events;

namespace Belsavel.Game
{
    public class CityHallModel : ICellBoardItemUpgradeDataSource
    {
        /// <summary>
        /// Stored so UpgradeBuilding can fetch the cell again from CellRegistry.
        /// </summary>
        private ulong _cellId;
        /// <summary>
        /// Built from the item id in SetupModel; it supplies the id returned by UpgradedItemId.
        /// </summary>
        private ItemUpgradeModel _upgradeModel;

        public CityHallModel(int itemId, ulong cellId)
        {
            SetupModel (itemId, cellId);
        }

        public bool HasUpgrade
        {
            get
            {
                // NextLevel is -1 when the level list has no entry for CurrentLevel + 1, so this
                // is false at the top level.
                return NextLevel > 0;
            }
        }

        public int CurrentLevel {
            get {
                // The level is read from AppUserInfo on every access and is not cached, so it
                // reflects UpgradeCompleted immediately.
                return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
            }
        }

        public long UpgradeRemainingTime
        {
            get
            {
                UserGlobalCityHallInfoMessage globalCityHallInfo = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
                // An inactive upgrade has no time left, and the level list is not consulted in
                // that case.
                if(globalCityHallInfo.upgradeStatus == UserGlobalCityHallInfoMessage.UpgradeStatus.Inactive)
                {
                    return 0;
                }

                CityHallLevelMessage levelInfo = GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(NextLevel);
                // Remaining time is start + build duration - now, clamped to [0, buildMaturity].
                // Example: start 1000, buildMaturity 600, now 1200 gives 400; now 1700 gives -100,
                // which is clamped to 0.
                long upgradeRemainingTime = globalCityHallInfo.upgradeStartTime + levelInfo.buildMaturity - TimeUtils.Now;
                return MathUtils.Clamp(upgradeRemainingTime, 0, levelInfo.buildMaturity);
            }
        }

        public int UpgradeFertilizeCost
        {
            get
            {
                CityHallLevelMessage levelInfo = GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(NextLevel);
                // The speed-up cost is prorated from the level's full buildSpeedUpCost by the
                // remaining time, which is cast from long to int.
                return CurrencyConverterFactory.GetFactory().ProratedFertilizeCost(levelInfo.buildMaturity, levelInfo.buildSpeedUpCost, (int)UpgradeRemainingTime);
            }
        }

        public int UpgradeStatus
        {
            get
            {
                return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo.upgradeStatus;
            }
        }
            
        public bool isUpgradeInProgress()
        {
            return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo.upgradeStatus == UserGlobalCityHallInfoMessage.UpgradeStatus.InProgress;
        }

        public bool CanCollectRevenue(long timestamp)
        {
            UserGlobalCityHallInfoMessage globalCityHallInfo = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
            long elapsed = timestamp - globalCityHallInfo.lastRevenueCollectionTime;
            // Collection needs at least MinRevenueAccumulationTime since the last collection, and
            // a revenue above zero.
            if(elapsed < GameContextModel<AppConstantsMessage, AppConstants>.Instance.MinRevenueAccumulationTime)
            {
                return false;
            }                
            return GetRevenue(timestamp) > 0;
        }

        public long GetRevenue(long timestamp, bool isDailyRevenue = false)
        {
            int revPerTile = GameContextModel<AppConstantsMessage, AppConstants>.Instance.RevenuePerTile;
            int dailyRevenueBase = GameContextModel<AppConstantsMessage, AppConstants>.Instance.DailyRevenueBase;
            int containerAmountBonus = GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.BusinessContainerRevenueAmount.TotalValue;
            int masteredBusinessCount = GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.MasteredBusinessesTileCount.TotalValue;
            long maxAccumTime = GameContextModel<AppConstantsMessage, AppConstants>.Instance.MaxRevenueAccumulationTime;

            UserGlobalCityHallInfoMessage globalCityHallInfo = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
            long elapsed = timestamp - globalCityHallInfo.lastRevenueCollectionTime;

            float multiplier = 1.0f;
            // Daily revenue keeps the multiplier at 1. Otherwise the multiplier is the elapsed
            // fraction of the maximum accumulation window, clamped to [0,1]. Example: elapsed
            // 1800, max 3600 gives 0.5.
            if(!isDailyRevenue)
            {
                multiplier = MathUtils.Clamp( ((float)elapsed/(float)maxAccumTime), 0f, 1f);
            }

            // Full amount = per-tile revenue × mastered tiles + daily base + container bonus,
            // scaled and rounded up. Example: 10 × 5 + 100 + 20 = 170, and a multiplier of 0.25
            // gives 42.5, which rounds up to 43.
            return Mathf.CeilToInt(multiplier * ((float)revPerTile * (float)masteredBusinessCount + dailyRevenueBase + containerAmountBonus));
        }

        public long TimeUntilRevenueMaxed()
        {
            UserGlobalCityHallInfoMessage globalCityHallInfo = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
            long maxAccumTime = GameContextModel<AppConstantsMessage, AppConstants>.Instance.MaxRevenueAccumulationTime;
            // Measured from the last collection plus the maximum window; once that point has
            // passed, the result is reported as 0.
            long timeLeft = globalCityHallInfo.lastRevenueCollectionTime + maxAccumTime - TimeUtils.Now;
            return timeLeft < 0 ? 0 : timeLeft;
        }

        #region ICellBoardUpgradeDataSource

        /// <summary>
        /// Called only from the constructor.
        /// </summary>
        private void SetupModel (int itemId, ulong cellId)
        {
            _cellId = cellId;
            _upgradeModel = new ItemUpgradeModel (itemId);
        }

        /// <summary>
        /// The checks run in order: a next level exists, coins are affordable, mastery stars and
        /// population meet the level's minimums, and the status is Inactive so no upgrade is
        /// already running.
        /// </summary>
        public bool CanUpgrade (Cell cell)
        {
            if(NextLevel <= 0)
            {
                // no more levels to upgrade to
                return false;
            }
            CityHallLevelMessage levelInfo = GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(NextLevel);
            if(!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(levelInfo.upgradeCoinCost, CurrencyType.COINS))
            {
                // not enough coins to upgrade
                return false;
            }
            if(GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.MasteryStars.TotalValue < levelInfo.requiredMasteryStars)
            {
                // not enough mastery stars to upgrade
                return false;
            }
            if(GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.Population.TotalValue < levelInfo.requiredPopulation)
            {
                // not enough population to upgrade
                return false;
            }
            UserGlobalCityHallInfoMessage globalCityHallInfo = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
            if(globalCityHallInfo.upgradeStatus != UserGlobalCityHallInfoMessage.UpgradeStatus.Inactive)
            {
                // upgrade already in progress
                return false;
            }
            return true;
        }

        public int UpgradedItemId (Cell cell)
        {
            // The upgraded item is cast to IItemIdInfo to read its id; the result does not depend
            // on the cell argument.
            return ((IItemIdInfo)_upgradeModel.UpgradedItem).ItemId;
        }

        public int NextLevel
        {
            get
            {
                // Example: at level 4 this looks up level 5 and returns 5 if the list has it,
                // otherwise -1.
                int nextLevel = CurrentLevel + 1;
                if (!GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.ContainsKey (nextLevel))
                {
                    // don't have the level info for next level
                    nextLevel = -1;
                }
                return nextLevel;
            }
        }

        public bool UpgradeBuilding()
        {
            // The cell is fetched by the stored id so that CanUpgrade and UpgradeStart both act on
            // the registered cell.
            Cell cell = CellRegistry.Instance.GetCellById(_cellId);
			if(!CanUpgrade (cell))
			{
				return false;
			}

            UpgradeStart(TimeUtils.Now, cell);

            // Broadcast only after UpgradeStart has changed state and spent coins.
            EventManager.Broadcast(new Events.UpgradeItemEvent(cell.ItemId));
            return true;
        }

        /// <summary>
        /// Unlike CanUpgrade, this checks any target level, can skip the coin check, and ignores
        /// the upgrade status. toLevel must have an entry in the level list, because its fields are
        /// read directly.
        /// </summary>
        public bool IsUpgradeRequirementMet(int toLevel, bool checkCoinCost)
        {
            CityHallLevelMessage levelInfo = GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(toLevel);

            if(checkCoinCost && !LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(levelInfo.upgradeCoinCost, CurrencyType.COINS))
            {
                return false;
            }
            
            if(GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.Population.TotalValue < levelInfo.requiredPopulation)
            {
                return false;
            }
            
            if(GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.MasteryStars.TotalValue < levelInfo.requiredMasteryStars)
            {
                return false;
            }
            
            return true;
        }

        public bool CanSpeedUpUpgrade(long now)
        {
            if(NextLevel <= 0)
            {
                return false;
            }
            CityHallLevelMessage levelInfo = GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(NextLevel);
            // Affordability uses the prorated fertilizer cost from UpgradeFertilizeCost, not the
            // level's full speed-up cost.
            if(!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(UpgradeFertilizeCost, CurrencyType.FERTILIZER))
            {
                return false;
            }
            UserGlobalCityHallInfoMessage globalCityHallInfo = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
            // A speed-up is allowed only while InProgress and strictly before start +
            // buildMaturity; at or after that moment there is nothing left to speed up.
            if(globalCityHallInfo.upgradeStatus != UserGlobalCityHallInfoMessage.UpgradeStatus.InProgress || globalCityHallInfo.upgradeStartTime + levelInfo.buildMaturity <= now)
            {
                return false;
            }
            return true;
        }

        public bool CanCompleteUpgrade(long now)
		{
			// Readiness is decided by AppUserInfo from the given time.
			return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.IsCityHallReadyToComplete(now);
		}

        /// <summary>
        /// Does not call CanUpgrade itself; UpgradeBuilding does that first. NextLevel still points
        /// to the level being built here, because CityHallLevel changes only in UpgradeCompleted.
        /// </summary>
        public void UpgradeStart(long now, Cell cell)
        {
            UserGlobalCityHallInfoMessage globalCityHallInfo = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
            globalCityHallInfo.upgradeStartTime = now;
            globalCityHallInfo.upgradeStatus = UserGlobalCityHallInfoMessage.UpgradeStatus.InProgress;
            CityHallLevelMessage levelInfo = GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(NextLevel);
            LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(levelInfo.upgradeCoinCost, CurrencyType.COINS);
            
            var numCoins = levelInfo.upgradeCoinCost;
            // Records the coin spend for the "CityHallLevelUp" flow with the level's coin cost.
            CoinFlowTrackUtils.LogCoinflow(false, "CityHallLevelUp", null, null, string.Empty, 0, numCoins);
            
            ChangeEvents.CityHallUpgradeStartChangeEventMessage ccEvent = new ChangeEvents.CityHallUpgradeStartChangeEventMessage(cell.CellId, levelInfo.upgradeCoinCost);
            Singleton<Core.ChangeEvents.ChangeEventController>.Instance.AddChangeEvent(ccEvent);
            AppCellMessage cellInfo = (AppCellMessage)((AppCell)cell).CellInfo;
            // needsTap stays true through a speed-up and is cleared only in UpgradeCompleted.
            cellInfo.needsTap = true;
            EventManager.Broadcast(new Events.SpendCoinsOnItemQuestEvent(levelInfo.upgradeCoinCost, cell.ItemId));
        }

        public void UpgradeSpedUp(long now, Cell cell)
        {
            if(!CanSpeedUpUpgrade(now))
            {
                return;
            }
            UserGlobalCityHallInfoMessage globalCityHallInfo = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
            // UpgradeRemainingTime returns 0 only for Inactive, so the fertilizer cost read after
            // switching to Waiting is still prorated from the start time.
            globalCityHallInfo.upgradeStatus = UserGlobalCityHallInfoMessage.UpgradeStatus.Waiting;
            LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(UpgradeFertilizeCost, CurrencyType.FERTILIZER);
            ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage ccEvent = new ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage(cell.CellId, UpgradeFertilizeCost);
            Singleton<Core.ChangeEvents.ChangeEventController>.Instance.AddChangeEvent(ccEvent);
            AppCellMessage cellInfo = (AppCellMessage)((AppCell)cell).CellInfo;
            cellInfo.needsTap = true;
        }

        public void UpgradeCompleted(long now, Cell cell)
        {
            if(!CanCompleteUpgrade(now))
            {
                return;
            }

            UserGlobalCityHallInfoMessage globalCityHallInfo = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
            // Returning to Inactive is what lets CanUpgrade accept the following level.
            globalCityHallInfo.upgradeStatus = UserGlobalCityHallInfoMessage.UpgradeStatus.Inactive;
            ChangeEvents.CityHallUpgradeCompleteChangeEventMessage ccEvent = new ChangeEvents.CityHallUpgradeCompleteChangeEventMessage(cell.CellId);
            Singleton<Core.ChangeEvents.ChangeEventController>.Instance.AddChangeEvent(ccEvent);
            GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel += 1;
            // The user's level is kept equal to the new city hall level.
            GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
            AppCellMessage cellInfo = (AppCellMessage)((AppCell)cell).CellInfo;
            cellInfo.needsTap = false;
            EventManager.Broadcast(new CityHallLevelUpEvent());
        }

		#endregion ICellBoardUpgradeDataSource 
    }
}
