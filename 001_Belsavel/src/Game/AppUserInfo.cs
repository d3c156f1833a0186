/*
 * Exposes the user's city hall level and upgrade state, the fast simulation time and the user info
 * as properties over the model's Data message, and decides whether a city hall upgrade can start
 * or finish. Only the CityHallLevel and SocialPoint setters raise OnAppUserInfoChanged, and each
 * passes the key that changed so listeners can tell them apart. Social points are not held in Data
 * but as an item count in board storage, so reads and writes of SocialPoint go through
 * BoardStorageManager.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using UnityEngine;
using Belsavel.Game;

namespace Belsavel.Game
{
    public class AppUserInfo : GameContextModel<AppUserInfoMessage, AppUserInfo>
    {
        /// <summary>
        /// Static, so it is shared by every instance, and it carries which key changed:
        /// CityHallLevel or SocialPoint.
        /// </summary>
        public static S8Event<AppUserInfoKeyType> OnAppUserInfoChanged = new S8Event<AppUserInfoKeyType>();

        public long LastFastSimulationTime
        {
            get { return Data.lastFastSimulationTime; }
            set
            {
                // Stores the value without raising OnAppUserInfoChanged, unlike the CityHallLevel
                // setter.
                Data.lastFastSimulationTime = value;
            }
        }

        public Belsavel.Core.GameContext.UserInfoMessage UserInfo
        {
            get { return Data.UserInfo; }
        }

        public int CityHallLevel
        {
            get
            {
                return Data.userGlobalCityHallInfo.cityHallLevelId;
            }
            set
            {
                Data.userGlobalCityHallInfo.cityHallLevelId = value;
                // Raised after the value is stored, so handlers that read CityHallLevel see the
                // new level.
                OnAppUserInfoChanged.Invoke(AppUserInfoKeyType.CityHallLevel);
            }
        }

        public UserGlobalCityHallInfoMessage UserGlobalCityHallInfo
        {
            get
            {
                return Data.userGlobalCityHallInfo;
            }
        }

        /// <summary>
        /// Returns true only when a next level exists, no upgrade is under way (status Inactive),
        /// and both mastery and population progress have reached 1.0. It returns false at the first
        /// check that fails.
        /// </summary>
        public bool IsCityHallReadyToUpgrade ()
        {
            // Example: at level 3 the next level is 4; at the top level CityHallLevelList has no
            // entry for it, so the method returns false.
            int nextCityHallLevel = AppUserInfo.Instance.CityHallLevel + 1;

            if (!CityHallLevelList.Instance.ContainsKey(nextCityHallLevel))
            {
                return false;
            }

            UserGlobalCityHallInfoMessage info = this.UserGlobalCityHallInfo;

            if (info.upgradeStatus != UserGlobalCityHallInfoMessage.UpgradeStatus.Inactive)
            {
                return false;
            }

            float masteryProgress = AppItemSummariesExtensions.GetMasteryProgressToNextLevel(false);

            float socialProgress = AppItemSummariesExtensions.GetPopulationProgressToNextLevel();

            // Progress values are fractions of the next level, so mastery 1.0 with population 0.95
            // still returns false.
            if(masteryProgress < 1.0f || socialProgress < 1.0f)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// time must be in the same units as upgradeStartTime and buildMaturity. Returns true when
        /// the status is Waiting, or when it is InProgress and the build time has fully elapsed;
        /// any other status returns false.
        /// </summary>
        public bool IsCityHallReadyToComplete (long time)
        {
            int nextCityHallLevel = AppUserInfo.Instance.CityHallLevel + 1;

            if(!CityHallLevelList.Instance.ContainsKey(nextCityHallLevel))
            {
                return false;
            }

            CityHallLevelMessage levelInfo = CityHallLevelList.Instance.LoadLevelInfoById(nextCityHallLevel);

            UserGlobalCityHallInfoMessage info = AppUserInfo.Instance.UserGlobalCityHallInfo;

            if (info.upgradeStatus != UserGlobalCityHallInfoMessage.UpgradeStatus.InProgress && info.upgradeStatus != UserGlobalCityHallInfoMessage.UpgradeStatus.Waiting)
            {
                return false;
            }

            // Example: with a start of 1000 and a buildMaturity of 300, time 1299 gives 1300 >
            // 1299 and returns false, while time 1300 passes. Waiting skips this timing check.
            if (info.upgradeStatus == UserGlobalCityHallInfoMessage.UpgradeStatus.InProgress
                && info.upgradeStartTime + levelInfo.buildMaturity > time)
            {
                return false;
            }

			return true;
        }

        public int SocialPoint
        {
            get
            {
                // The count is the number of the social-points item in board storage, not a field
                // in Data.
                int socialPointItemId = AppConstants.Instance.SocialPointsItemId;
                var socialPointCount = BoardStorageManager.Instance.GetNumberInStorage(socialPointItemId);

                return socialPointCount;
            }
            set
            {
                int socialPointItemId = AppConstants.Instance.SocialPointsItemId;
                int currentSocialPointCount = BoardStorageManager.Instance.GetNumberInStorage(socialPointItemId);
                // The difference decides the storage call: setting 7 with 10 stored gives -3, so 3
                // are unstored, and setting 12 gives +2, so 2 are stored.
                int newAmount = value - currentSocialPointCount;

                // No change means no storage call and no event.
                if (newAmount == 0)
                {
                    return;
                }

                if (newAmount < 0)
                {
                    BoardStorageManager.Instance.UnstoreItem(socialPointItemId, Mathf.Abs(newAmount));
                }
                else
                {
                    BoardStorageManager.Instance.StoreBoardItem(socialPointItemId, newAmount, false, true);
                }

                // Raised after storage has been updated, on any non-zero change.
                AppUserInfo.OnAppUserInfoChanged.Invoke(AppUserInfoKeyType.SocialPoint);
            }
        }

        public enum AppUserInfoKeyType
        {
            SocialPoint,
            CityHallLevel,
        }
    }

}
