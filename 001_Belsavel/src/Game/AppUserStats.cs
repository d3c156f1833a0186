/*
 * Keeps game statistics as numeric values in the UserStats base store, each addressed by a string
 * key and optionally a subkey, and exposes a typed accessor for each stat. Counters grow through
 * the Adjust calls, and other values are replaced through the Set calls. Most reads cast the
 * stored value to int, while the regular-citizen and advertise-time stats are returned as long.
 * While the component lives it listens for BusinessModel mastery-star increases and adds them to a
 * historical total, which then raises a static C# event and broadcasts a GainMasteryStarEvent.
 * Per-item quantities use the item id's decimal text as the subkey.
 */
using Belsavel.Core.GameContext;
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.UserStat;
using Belsavel.CellBoard;
using Belsavel.Game;
using UnityEngine;

namespace Belsavel.Game
{
    public class AppUserStats : UserStats<AppUserStats>
    {
        public delegate void MasteryStarHistoricalTotalChangedCallback();
        /// <summary>
        /// Initialised with an empty delegate so it can be invoked without a null check when nobody
        /// has subscribed.
        /// </summary>
        public static event MasteryStarHistoricalTotalChangedCallback OnMasteryStarHistoricalTotalChanged = delegate {};

        /// <summary>
        /// These strings name the stored entries. Changing one makes the accessor read a different
        /// entry, so values already held under the old string are no longer found.
        /// </summary>
        private const string kAccumulativeHouseQuantityKey = "AccumulativeHouseQuantity";
        private const string kMasteryStarHistoricalTotal = "MasteryStarHistoricalTotal";
        private const string kStorageItemIdKey = "StorageItemId";
        private const string kBaseGoodsSubkey = "BaseGoods";
        private const string kMaterialSubkey = "Material";
        private const string kCivicBuildingQuantity = "CivicBuildingQuantity";
        private const string kLandmarkQuantity = "LandmarkQuantity";
        private const string kContainerQuantity = "ContainerQuantity";
        private const string kRegularCitizenKey = "RegularCitizen";
        private const string kRegularCitizenTimeIntervalSubkey = "TimeInterval";
        private const string kRegularCitizenTimeIntervalCountSubkey = "TimeIntervalCount";
        private const string kRegularCitizenDailySubkey = "Daily";
        private const string kRegularCitizenDailyCountSubkey = "DailyCount";
        private const string kLastSideShopAdvertiseTimeKey = "LastAdvertiseTime";
        private const string kAcceptedSocialPointsRequestKey = "AcceptedSocialPointsRequest";

        protected override void HandleAwake ()
        {
            base.HandleAwake();
            // Subscribing here and unsubscribing in HandleOnDestroy keeps the static BusinessModel
            // event from calling this component after it is destroyed.
            BusinessModel.OnBusinessMasteryStarsIncreased += HandleOnMasteryStarsIncreased;
        }

        protected override void HandleOnDestroy()
        {
            BusinessModel.OnBusinessMasteryStarsIncreased -= HandleOnMasteryStarsIncreased;
            base.HandleOnDestroy();
        }

        private void HandleOnMasteryStarsIncreased(int starsGained, Cell cell)
        {
            // Zero or negative gains are ignored, so this path only ever raises the historical
            // total.
            if(starsGained > 0)
            {
                IncreaseMasteryStarHistoricalTotal(starsGained);
            }
        }

        // AccumulativeHouseQuantity
        public int AccumulativeHouseQuantity
        {
            get { return (int)ValueForKey(kAccumulativeHouseQuantityKey); }
        }

        public void IncreaseAccumulativeHouseQuantity(int quantity = 1)
        {
            // Adds quantity, which defaults to 1, to the running total through the base store.
            AdjustValueForKey(quantity, kAccumulativeHouseQuantityKey);
        }

        // MasteryStarHistoricalTotal
        public int MasteryStarHistoricalTotal
        {
            get { return (int) ValueForKey(kMasteryStarHistoricalTotal); }
        }

        public void IncreaseMasteryStarHistoricalTotal(int quantity = 1)
        {
            // Adjusted first, so handlers of OnMasteryStarHistoricalTotalChanged that read
            // MasteryStarHistoricalTotal already see the new total. The broadcast event carries
            // only the amount added.
            AdjustValueForKey(quantity, kMasteryStarHistoricalTotal);
            OnMasteryStarHistoricalTotalChanged();
            EventManager.Broadcast<GainMasteryStarEvent> (new GainMasteryStarEvent(quantity));
        }

        // StorageItemIds
        public int BaseGoodsStorageItemId
        {
            // Both storage item ids share the StorageItemId key and are told apart by the
            // BaseGoods and Material subkeys.
            get { return (int)ValueForKeyAndSubkey(kStorageItemIdKey, kBaseGoodsSubkey); }
        }

        public void UpdateBaseGoodsStorageItemId(int itemId)
        {
            // Replaces the stored id instead of adjusting it.
            SetValueForKeyAndSubkey(itemId, kStorageItemIdKey, kBaseGoodsSubkey);
        }

        public int MaterialStorageItemId
        {
            get { return (int)ValueForKeyAndSubkey(kStorageItemIdKey, kMaterialSubkey); }
        }

        public void UpdateMaterialStorageItemId(int itemId)
        {
            SetValueForKeyAndSubkey(itemId, kStorageItemIdKey, kMaterialSubkey);
        }

        // CivicBuildingQuantities
        public int CivicBuildingQuantity(int itemId)
        {
            // The subkey is the id as text, so item 42 is read from the CivicBuildingQuantity key
            // under the subkey "42". The landmark and container quantities follow the same
            // pattern.
            return (int)ValueForKeyAndSubkey( kCivicBuildingQuantity, itemId.ToString());
        }

        public void IncreaseCivicBuildingQuantity(int itemId, int quantity = 1)
        {
            AdjustValueForKeyAndSubkey(quantity, kCivicBuildingQuantity, itemId.ToString());
        }

        // LandmarkQuantities
        public int LandmarkQuantity(int itemId)
        {
            return (int)ValueForKeyAndSubkey( kLandmarkQuantity, itemId.ToString());
        }

        public void IncreaseLandmarkQuantity(int itemId, int quantity = 1)
        {
            AdjustValueForKeyAndSubkey(quantity, kLandmarkQuantity, itemId.ToString());
        }

        // ContainerQuantities
        public int ContainerQuantity(int itemId)
        {
            return (int)ValueForKeyAndSubkey( kContainerQuantity, itemId.ToString());
        }

        public void IncreaseContainerQuantity(int itemId, int quantity = 1)
        {
            AdjustValueForKeyAndSubkey(quantity, kContainerQuantity, itemId.ToString());
        }

        public int AcceptedSocialPointsRequest
        {
            get { return (int)ValueForKey(kAcceptedSocialPointsRequestKey); }
        }

        public void IncreaseAcceptedSocialPointsRequest(int count)
        {
            // Adds count as given and raises no event, unlike the mastery-star total.
            AdjustValueForKey(count, kAcceptedSocialPointsRequestKey);
        }

        // RegularCitizenDailyKey
        public long RegularCitizenDailyKey
        {
            // The RegularCitizen key groups four long values under separate subkeys: Daily with
            // DailyCount, and TimeInterval with TimeIntervalCount.
            get { return ValueForKeyAndSubkey(kRegularCitizenKey, kRegularCitizenDailySubkey); }
            set { SetValueForKeyAndSubkey(value, kRegularCitizenKey, kRegularCitizenDailySubkey); }
        }

        // RegularCitizenDailyCount
        public long RegularCitizenDailyCount
        {
            get { return ValueForKeyAndSubkey(kRegularCitizenKey, kRegularCitizenDailyCountSubkey); }
            set { SetValueForKeyAndSubkey(value, kRegularCitizenKey, kRegularCitizenDailyCountSubkey); }
        }

        // RegularCitizenTimeIntervalKey
        public long RegularCitizenTimeIntervalKey
        {
            get { return ValueForKeyAndSubkey(kRegularCitizenKey, kRegularCitizenTimeIntervalSubkey); }
            set { SetValueForKeyAndSubkey(value, kRegularCitizenKey, kRegularCitizenTimeIntervalSubkey); }
        }

        // RegularCitizenTimeIntervalCount
        public long RegularCitizenTimeIntervalCount
        {
            get { return ValueForKeyAndSubkey(kRegularCitizenKey, kRegularCitizenTimeIntervalCountSubkey); }
            set { SetValueForKeyAndSubkey(value, kRegularCitizenKey, kRegularCitizenTimeIntervalCountSubkey); }
        }

        // LastSideShopAdvertiseTime
        public long LastSideShopAdvertiseTime
        {
            // Returned and stored as long with no int cast, so the full time value is kept.
            get { return ValueForKey(kLastSideShopAdvertiseTimeKey); }
            set { SetValueForKey(value, kLastSideShopAdvertiseTimeKey); }
        }

        protected override void RefreshUserStats ()
        {
        }
    }
}
