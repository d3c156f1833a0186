/*
 * Exposes shared configuration values as typed properties, reading them from Data.SharedConstants
 * held by the GameContextModel base. Most getters return the stored field directly. Others
 * substitute defaults: empty collections for missing maps, a fixed fallback for non-positive
 * timeouts, or zero when Data is absent. Two getters replace a null array or list inside the
 * stored data, so later reads return that same instance. A game-context-updated subscription made
 * in Awake recomputes whether fonts must be downgraded for the device language, and the result is
 * read through IsFontsDowngradeRequired.
 */
namespace Belsavel.Core.AppConstants
{
    using System.Collections.Generic;
    using Belsavel.Core.GameContext;
    using UnityEngine;

    public class SharedConstants : GameContextModel<ISharedConstants, SharedConstants>
    {
        // Private Variables

        private bool _isFontsDowngradeRequired;


        /// <summary>
        /// True only when the singleton exists and holds data; check this before reading values
        /// through Instance.
        /// </summary>
        public static bool IsAvailable()
        {
            return GameContextModel<ISharedConstants, SharedConstants>.IsInstantiated() &&
                   GameContextModel<ISharedConstants, SharedConstants>.Instance.HasData();
        }


        // Mandatory Implementation of Protobuf Handling in SharedConstants
        public override bool HasData()
        {
            // Both Data and its SharedConstants must be present. Most getters below dereference
            // both without a check, so read them only once this is true.
            return this.Data != null && this.Data.SharedConstants != null;
        }

#region IConstants Interface implementation
        /// <summary>
        /// Plain getters like this one pass the stored value through with no default.
        /// </summary>
        public System.String HelpUrl
        {
            get { return Data.SharedConstants.helpUrl; }
        }

        public System.String BackgroundPrefab
        {
            get { return Data.SharedConstants.backgroundPrefab; }
        }

        public bool DisableBugsnag
        {
            get { return Data.SharedConstants.disableBugsnag; }
        }

        public System.String CrossPromoQuestThumbnailImagePath
        {
            get { return Data.SharedConstants.crossPromoQuestThumbnailImagePath; }
        }

        public List<string> FontsDowngradeLanguages
        {
            get { return Data.SharedConstants.fontsDowngradeLanguages; }
        }

        public bool DowngradeFontsIfMissingCharacters
        {
            get { return Data.SharedConstants.downgradeFontsIfMissingCharacters; }
        }

        public int MinLevelForShareSheet
        {
            get { return Data.SharedConstants.minLevelForShareSheet; }
        }

        public bool ShouldShowShareSheet
        {
            get { return Data.SharedConstants.shouldShowShareSheet; }
        }

        public int CacheMaximumAvailableDiskSpace
        {
            get { return Data.SharedConstants.cacheMaximumAvailableDiskSpace; }
        }

        public int CacheExpirationDelay
        {
            get { return Data.SharedConstants.cacheExpirationDelay; }
        }

        public int TotalPrefabLoadFailureTrackingThreshold
        {
            get { return Data.SharedConstants.totalPrefabLoadFailureTrackingThreshold; }
        }

        public int DistinctPrefabLoadFailureTrackingThreshold
        {
            get { return Data.SharedConstants.distinctPrefabLoadFailureTrackingThreshold; }
        }

        public int MaxDailyBonusCount
        {
            get { return Data.SharedConstants.maxDailyBonusCount; }
        }

        public bool UseAsyncLoading
        {
            get { return Data.SharedConstants.useAsyncLoading; }
        }

        public bool IsPerformanceTrackingEnabled
        {
            // Null-safe: yields false when Data or SharedConstants is missing instead of reading
            // the flag.
            get { return this.Data != null &&
                         this.Data.SharedConstants != null &&
                         this.Data.SharedConstants.performanceTrackingEnabled; }
        }

        public int DiskSpaceTrackingInterval
        {
            get
            {
                // Null-safe: yields 0 when Data or SharedConstants is missing.
                return this.Data == null || this.Data.SharedConstants == null ?
                       0 : this.Data.SharedConstants.diskSpaceTrackingInterval;
            }
        }

        public bool CheckStorageCapacityForLoot
        {
            get { return Data.SharedConstants.checkStorageCapacityForLoot; }
        }

        public int FbInvitableFriendRefreshDelay
        {
            get { return Data.SharedConstants.fbInvitableFriendRefreshDelay; }
        }

        public int FbFriendsPlayingGameRefreshDelay
        {
            get { return Data.SharedConstants.fbFriendsPlayingGameRefreshDelay; }
        }

        public bool FacebookInitialLoginBonusEnabled
        {
            get { return Data.SharedConstants.facebookInitialLoginBonusEnabled; }
        }

        public string FbAppInviteAppLinkUrl
        {
            get { return Data.SharedConstants.fbAppInviteAppLinkUrl; }
        }

        public string FbAppInvitePreviewImageUrl
        {
            get { return Data.SharedConstants.fbAppInvitePreviewImageUrl; }
        }

        public Dictionary<int, int> ReplayEventDemotions
        {
            // Returns the wrapper's own dictionary, so edits by a caller change the stored data.
            get { return Data.SharedConstants.replayEventDemotions.data; }
        }

        public Dictionary<int, int> ReplayEventPromotions
        {
            get { return Data.SharedConstants.replayEventPromotions.data; }
        }

        public int RewardedVideoAdsRequestCooldown
        {
            get
            {
                // Falls back to 300 when Data is null or the stored value is zero or negative; a
                // stored 0 gives 300, while a stored 120 gives 120.
                if (this.Data == null || Data.SharedConstants.rewardedVideoAdsRequestCooldown <= 0)
                {
                    return 300;
                }

                return Data.SharedConstants.rewardedVideoAdsRequestCooldown;
            }
        }

        public int RewardedVideoAdsRequestTimeout
        {
            get
            {
                // Same fallback pattern as the cooldown, with 5 as the default.
                if (this.Data == null || Data.SharedConstants.rewardedVideoAdsRequestTimeout <= 0)
                {
                    return 5;
                }

                return Data.SharedConstants.rewardedVideoAdsRequestTimeout;
            }
        }

        public int RewardedVideoAdsPlayTimeout
        {
            get
            {
                // Same fallback pattern, with 10 as the default.
                if (this.Data == null || Data.SharedConstants.rewardedVideoAdsPlayTimeout <= 0)
                {
                    return 10;
                }

                return Data.SharedConstants.rewardedVideoAdsPlayTimeout;
            }
        }

        /// <summary>
        /// Icon strings are passed through unchanged and may be null if not set.
        /// </summary>
        public System.String QuestRewardIconCash
        {
            get { return Data.SharedConstants.questRewardIconCash; }
        }

        public System.String QuestRewardIconCash2
        {
            get { return Data.SharedConstants.questRewardIconCash2; }
        }

        public System.String QuestRewardIconExp
        {
            get { return Data.SharedConstants.questRewardIconExp; }
        }

        public System.String QuestRewardIconFavor
        {
            get { return Data.SharedConstants.questRewardIconFavor; }
        }

        public System.String QuestRewardIconFood
        {
            get { return Data.SharedConstants.questRewardIconFood; }
        }

        public System.String QuestRewardIconStars
        {
            get { return Data.SharedConstants.questRewardIconStars; }
        }

        public System.String QuestRewardIconEnergy
        {
            get { return Data.SharedConstants.questRewardIconEnergy; }
        }

        public System.String QuestRewardIconExpansion
        {
            get { return Data.SharedConstants.questRewardIconExpansion; }
        }

        public System.String InteractiveRewardIconCash
        {
            get { return Data.SharedConstants.interactiveRewardIconCash; }
        }

        public System.String InteractiveRewardIconCash2
        {
            get { return Data.SharedConstants.interactiveRewardIconCash2; }
        }

        public System.String InteractiveRewardIconExp
        {
            get { return Data.SharedConstants.interactiveRewardIconExp; }
        }

        public System.String InteractiveRewardIconFavor
        {
            get { return Data.SharedConstants.interactiveRewardIconFavor; }
        }

        public Dictionary<string, string> LocalizationSystemFontMap
        {
            get
            {
                // When the map is absent, a new empty dictionary is returned on each call, so
                // entries added to that result are not kept.
                if (this.Data.SharedConstants.localizationDeviceFontMap != null)
                {
                    return this.Data.SharedConstants.localizationDeviceFontMap.data;
                }

                return new Dictionary<string, string>();
            }
        }

        public string[] AdditionalFontAssets
        {
            get
            {
                // A null array is replaced in the stored data by an empty one. Later reads,
                // including the IsEmpty check in CheckIfFontsDowngradeRequired, then see that same
                // non-null array.
                if (this.Data.SharedConstants.additionalFontAssets == null)
                {
                    this.Data.SharedConstants.additionalFontAssets = new string[0];
                }

                return this.Data.SharedConstants.additionalFontAssets;
            }
        }

        public bool ShouldLoadAdditionalFontAssetsBeforeGameStart
        {
            get { return Data.SharedConstants.shouldLoadAdditionalFontAssetsBeforeGameStart; }
        }

        public Dictionary<int, string> BoardPositionFinderMap
        {
            get
            {
                // Same fresh-empty-dictionary fallback as LocalizationSystemFontMap; only a
                // present map returns shared data.
                return (this.Data.SharedConstants.boardPositionFinderMap == null) ?
                ( new Dictionary<int, string>() ) :
                ( this.Data.SharedConstants.boardPositionFinderMap.data );
            }
        }

        public System.String AndroidPublicKey
        {
            get { return Data.SharedConstants.androidPublicKey; }
        }

        public System.String AndroidProjectId
        {
            get { return Data.SharedConstants.androidProjectId; }
        }

        public Dictionary<int, int> ProratedFertilizeCostParameters
        {
            get
            {
                // Missing parameters give an empty map, not stored data, so callers see no entries
                // rather than null.
                return this.Data.SharedConstants.proratedFertilizeCostParameters == null ?
                    new Dictionary<int, int>() :
                    this.Data.SharedConstants.proratedFertilizeCostParameters.data;
            }
        }

        public bool UseCurvedProratedFertilizeCost
        {
            get { return Data.SharedConstants.useCurvedProratedFertilizeCost; }
        }

        public int TimedOutLoginDelay
        {
            get { return Data.SharedConstants.timedOutLoginDelay; }
        }

        public TrackingPreferenceMessage TrackingPreference
        {
            get { return Data.SharedConstants.trackingPreference; }
        }

        public System.String FbPermissions
        {
            get { return Data.SharedConstants.fbPermissions; }
        }

        public System.String FbFieldsRequested
        {
            get { return Data.SharedConstants.fbFieldsRequested; }
        }

        public Dictionary<string, string> AudioFileForAction
        {
            get
            {
                return this.Data.SharedConstants.audioFileForAction == null ?
                    new Dictionary<string, string>() :
                    this.Data.SharedConstants.audioFileForAction.data;
            }
        }

        public bool ShouldLNConvertUnicodePointToUTF8
        {
            get { return Data.SharedConstants.shouldLNConvertUnicodePointToUTF8; }
        }

        // Mono Behaviour Functions
        private void Awake()
        {
            // Subscribed on Awake and removed in OnDestroy; the two must stay paired so a
            // destroyed instance is not invoked on later updates.
            GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
        }

        public void HandleGameContextUpdated(Dictionary<string, object> gameContextData)
        {
            // The context payload is ignored; each update just recomputes the font flag from
            // current data.
            this.CheckIfFontsDowngradeRequired();
        }

        public bool IsFontsDowngradeRequired
        {
            get
            {
                // False until the first context update computes it, since the field starts at its
                // default.
                return this._isFontsDowngradeRequired;
            }
        }

        private void CheckIfFontsDowngradeRequired()
        {
            var langCode = DeviceUtils.Instance.LanguageCode;
            // When the instance, its data or the language list is missing, the flag keeps its
            // previous value.
            if (
                IsInstantiated() &&
                HasData() &&
                FontsDowngradeLanguages != null
               )
            {
                // A downgrade is only considered when no additional font assets are configured;
                // otherwise the flag ends false.
                if (GameContextModel<ISharedConstants, SharedConstants>.Instance.AdditionalFontAssets.IsEmpty())
                {
                    foreach (var eachLanguage in FontsDowngradeLanguages)
                    {
                        // Substring match on the device language code: a code "zh-Hant" with a
                        // list entry "zh" sets the flag and stops the scan.
                        if (langCode.Contains(eachLanguage))
                        {
                            this._isFontsDowngradeRequired = true;
                            return;
                        }
                    }
                }

                // Reached when additional font assets exist or no listed language matched.
                this._isFontsDowngradeRequired = false;
            }
        }

        public Dictionary<string, string> QualityTieredAssets
        {
            // Returns the stored dictionary directly, with no empty fallback.
            get { return Data.SharedConstants.qualityTieredAssets.data; }
        }

        public AssetQuality DeviceTier
        {
            get
            {
                return Data.SharedConstants.deviceTier;
            }
        }

        public string DeviceLODTier
        {
            get
            {
                return Data.SharedConstants.deviceLODTier;
            }
        }

        public bool UseAssetLODs
        {
            get
            {
                return Data.SharedConstants.useAssetLODs;
            }
        }

        public int TargetFrameRate
        {
            get
            {
                return Data.SharedConstants.targetFrameRate;
            }
        }

        public int AntiAliasing
        {
            get
            {
                return Data.SharedConstants.antiAliasing;
            }
        }

        public bool SocialSignOnEnabled
        {
            get
            {
                return Data.SharedConstants.socialSignOnEnabled;
            }
        }

        public bool ShouldSignOutOfAllNetworks
        {
            get
            {
                return Data.SharedConstants.shouldSignoutOfAllNetworks;
            }
        }

        public Dictionary<string, int> SocialSignOnSuppressMessages
        {
            get
            {
                return this.Data.SharedConstants.socialSignOnSuppressMessages == null
                    ? new Dictionary<string, int>()
                    : this.Data.SharedConstants.socialSignOnSuppressMessages.data;
            }
        }

        public bool AutomaticLoginToSocialPlatform
        {
            get
            {
                // Reads the stored automaticLoginToGameCenter field.
                return Data.SharedConstants.automaticLoginToGameCenter;
            }
        }

        public Dictionary<string, string> SocialSignOnNetworkDisplayNames
        {
            get
            {
                return this.Data.SharedConstants.socialSignOnNetworkDisplayNames == null
                    ? new Dictionary<string, string>()
                    : this.Data.SharedConstants.socialSignOnNetworkDisplayNames.data;
            }
        }

        public int SocialPlatformAuthenticateTimeOut
        {
            get
            {
                // Falls back to 30 when the stored value is not positive: 0 gives 30, and 45 gives
                // 45.
                return Data.SharedConstants.socialPlatformAuthenticateTimeOut > 0 ?
                    Data.SharedConstants.socialPlatformAuthenticateTimeOut : 30;
            }
        }

        public List<string> AssetBundlesToUnload
        {
            get
            {
                // Creates the list in the stored data when null; the returned list is the stored
                // one, so additions persist.
                if (Data.SharedConstants.assetBundlesToUnload == null)
                {
                    Data.SharedConstants.assetBundlesToUnload = new List<string>();
                }
                return Data.SharedConstants.assetBundlesToUnload;
            }
        }

        public int CashCurrencyId
        {
            // Currency ids read as 0 when Data is null; otherwise the stored id is returned.
            get { return this.Data == null ? 0 : this.Data.SharedConstants.cashCurrencyId; }
        }

        public int FavorCurrencyId
        {
            get { return this.Data == null ? 0 : this.Data.SharedConstants.favorCurrencyId; }
        }

        public int Cash2CurrencyId
        {
            get { return this.Data == null ? 0 : this.Data.SharedConstants.cash2CurrencyId; }
        }

        public int SocialPointsCurrencyId
        {
            get { return this.Data == null ? 0 : this.Data.SharedConstants.socialPointsCurrencyId; }
        }

        public int FoodCurrencyId
        {
            get { return this.Data == null ? 0 : this.Data.SharedConstants.foodCurrencyId; }
        }

        public int MinLevelForReplayKit
        {
            get { return Data.SharedConstants.minLevelForReplayKit; }
        }

        public int NewsPollingInterval
        {
            get { return Data.SharedConstants.newsPollingInterval; }
        }

        public bool DestroyDecorationNodeSpecifierAfterNodeLoaded
        {
            get { return Data.SharedConstants.destroyDecorationNodeSpecifierAfterNodeLoaded; }
        }
#endregion // IConstants Interface implementation
    }
}
