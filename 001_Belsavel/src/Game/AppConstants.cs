/*
 * Exposes a configuration message, read through `Data` from the `GameContextModel` base, as typed
 * read-only properties for many game systems. Most getters return a field of `Data` unchanged, and
 * a few replace a null field with an empty or zero default. Integer schedules are built from their
 * dictionary messages on first request and cached by a string key. That cache is emptied whenever
 * `GameContextController` raises `OnGameContextUpdated`, which this component subscribes to in
 * `Awake` and leaves in `OnDestroy`, so the next read rebuilds from the current data. Container
 * slot schedules and the timed order spawn point are cached in their own fields and are not reset
 * by that event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Items;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
	/// <summary>
	/// Most getters below dereference `Data` without a null check, so they throw while no message
	/// is loaded. `MinCameraZoom` and `MaxCameraZoom` are the only plain getters that fall back to
	/// 0 instead.
	/// </summary>
	public class AppConstants : GameContextModel<AppConstantsMessage, AppConstants>, ISharedConstants
	{
		public AppConstants()
		{
		}
		
		/// <summary>
		/// These four schedules are created lazily by the `GetItemsToUnlock*` methods on first use.
		/// `HandleOnGameContextUpdated` never clears them, so they keep reflecting the message that
		/// was current at that first call.
		/// </summary>
		private ContainerPartsSchedule _slotUnlockScheduleForHousingContainers;
		private ContainerPartsSchedule _slotUnlockScheduleForPremiumHousingContainers;
		private ContainerPartsSchedule _slotUnlockScheduleForBusinessContainers;
		private ContainerPartsSchedule _slotUnlockScheduleForPremiumBusinessContainers;

		/// <summary>
		/// Keyed by a fixed name rather than by the message object, so every property must pass a
		/// distinct key. The keys in use are `"UserSideShopSlotCostSchedule"`,
		/// `"OrderBoardSubmitSlotCooldownSchedule"` and `"HouseBuildMaturitySchedule"`.
		/// </summary>
		private Dictionary<string, Schedule<int, int>> _cachedSchedules = new Dictionary<string, Schedule<int, int>>();

		#region GameContextController methods

		/// <summary>
		/// The handler is added to a static event, so the matching removal in `OnDestroy` is what
		/// stops the event from keeping a reference to this component after it is destroyed.
		/// </summary>
		void Awake()
		{
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}

		protected override void OnDestroy()
		{
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
		}

		/// <summary>
		/// `updatedKeys` is ignored and every cached schedule is dropped, even those whose source
		/// field did not change; `GetSchedule` rebuilds each one on its next read.
		/// </summary>
		void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			_cachedSchedules.Clear();
		}
		#endregion

		/// <summary>
		/// Gets the schedule for given scheduleKey and gameContext
		/// </summary>
		/// <returns>The schedule.</returns>
		/// <param name="scheduleKey">Schedule key.</param>
		/// <param name="scheduleConstant">Schedule constant.</param>
		private Schedule<int, int> GetSchedule(string scheduleKey, IntToIntDictionaryMessage scheduleConstant)
		{
			// On a hit, the cached instance is returned and `scheduleConstant` is not looked at,
			// so a changed message is only seen after the cache is cleared.
			if (_cachedSchedules.ContainsKey(scheduleKey))
			{
                return _cachedSchedules[scheduleKey];
			}

			Schedule<int,int> schedule = null;
			// A missing message becomes an empty schedule, and that empty schedule is cached too.
			// It stays in use until the next context update, even if the field is filled in
			// sooner.
			if (scheduleConstant == null)
			{
				schedule = new Schedule<int, int>();
			}
			else
			{
				schedule = new Schedule<int, int>(scheduleConstant.data);
			}

			_cachedSchedules[scheduleKey] = schedule;
			return schedule;
		}

    #region NewDesign Version 2 Constants

    public float MinCameraZoom
    {
      // A null `Data` yields 0 here, so camera code can read zoom limits before the message
      // arrives.
      get { return Data == null ? 0f : Data.minCameraZoom; }
    }

    public float MaxCameraZoom
    {
      get { return Data == null ? 0f : Data.maxCameraZoom; }
    }

    public int BuildingStorageType
    {
      get { return Data.buildingStorageType; }
    }

    public int BuildingStorageCapacity
    {
      get { return Data.buildingStorageCapacity; }
    }

		public string BackgroundPrefab
		{
			// Reads through the `SharedConstants` property, which returns `Data.SharedConstants`,
			// so this throws if either of them is null.
			get { return SharedConstants.backgroundPrefab; }
		}

    public int HomeFavorButtonMinLevel
    {
      get { return Data.homeFavorButtonMinLevel; }
    }

    public int UniversalPermitMinLevel
    {
      get { return Data.universalPermitMinLevel; }
    }
    #endregion

    #region Shops and Trading

    public float MaxStorageCapacityBeforeDiscard
    {
      get { return Data.maxStorageCapacityBeforeDiscard; }
    }

    public int SocialPointsItemId
    {
      get { return Data.socialPointsItemId; }
    }

    public int SocialPointsRequestCap
    {
      get { return Data.socialPointsCap; }
    }

    public int AndroidAuthenticateElapse
    {
      get { return Data.androidAuthenticateElapse; }
    }

    public int SocialPlatformAuthenticateMinLevel
    {
      get { return Data.socialPlatformAuthenticateMinLevel; }
    }

    public int FacebookInitialLoginBonusFavor
    {
      get { return Data.facebookInitialLoginBonusFavor; }
    }

    public int FacebookMaximumRequests
    {
      get { return Data.facebookMaximumRequests; }
    }

    public int FbTimeLimitPerRequest
    {
      get { return Data.fbTimeLimitPerRequest; }
    }

    public bool IsFacebookSupported
    {
      get { return Data.isFacebookSupported; }
    }

    public int FacebookLoginDialogMinLevel
    {
      get { return Data.facebookLoginDialogMinLevel; }
    }

    public int FacebookFriendListPageExpirationTime
    {
      get { return Data.facebookFriendListPageExpirationTime; }
    }

    public bool FacebookInitialLoginBonusEnabled
    {
      get { return Data.facebookInitialLoginBonusEnabled; }
    }

    public int MaxQuantityPerStack
    {
      get { return Data.maxQuantityPerStack; }
    }

    public float MaxListingPriceMultiplier
    {
      get { return Data.maxListingPriceMultiplier; }
    }

    public float MinListingPriceMultiplier
    {
      get { return Data.minListingPriceMultiplier; }
    }

    public int TradingPostForceRefreshFavorCost
    {
      get { return Data.tradingPostForceRefreshFavorCost; }
    }

		public int SideShopAdvertisingFavorCost
		{
			get { return Data.sideShopAdvertisingFavorCost; }
		}

    public long TradingPostPollInterval
    {
      get { return Data.tradingPostPollInterval; }
    }

    public long TradingPostExpirationTime
    {
      get { return Data.tradingPostExpirationTime; }
    }

		public long SideShopFreeAdvertisingDuration
		{
			get { return Data.sideShopFreeAdvertisingDuration; }
		}
		
		public Schedule<int, int> UserSideShopSlotCostSchedule
		{
			// Built once and then served from `_cachedSchedules` until the game context next
			// updates.
			get { return GetSchedule("UserSideShopSlotCostSchedule", Data.userSideShopSlotCostSchedule); }
		}
		
		public long TradingPostBackOffTime
    {
      get { return Data.tradingPostPollBackOffTime; }
    }

    public long TradingPostFreshnessDuration
    {
      get { return Data.tradingPostFreshnessDuration; }
    }

    /// <summary>
    /// The message's own list is returned, so adding or removing entries changes `Data` for every
    /// other reader.
    /// </summary>
    public List<string> TradingPostSellableItemCategoryKeys
    {
      get { return Data.tradingPostSellableItemCategoryKeys; }
    }
    
    /// <summary>
    /// Returned by reference, like the list above, and may be null when the message carries none.
    /// </summary>
    public List<int> SocialTradingBlacklistedItemIds
    {
			get { return Data.socialTradingBlacklistedItemIds; }
		}

    public long SideShopPollInterval
    {
      get { return Data.sideShopPollInterval; }
    }

    public long SideShopPollBackOff
    {
      get { return Data.sideShopPollBackOffTime; }
    }

    public long SideShopFreshnessDuration
    {
      get { return Data.sideShopFreshnessDuration; }
    }
  
    #endregion Shop and Trading

    #region Pricing Constants

    public int HouseBasePrice
    {
      get { return Data.houseBasePrice; }
    }

    public int HousePriceMultiplier
    {
      get { return Data.housePriceMultiplier; }
    }

    public float HousePricePower
    {
      get { return Data.housePricePower; }
    }

    public int CivicPriceMultiplier
    {
      get { return Data.civicPriceMultiplier; }
    }

    public float CivicPricePower
    {
      get { return Data.civicPricePower; }
    }

    public int ContainerPriceMultiplier
    {
      get { return Data.containerPriceMultiplier; }
    }

    public float ContainerPricePower
    {
      get { return Data.containerPricePower; }
    }

    public float SpeedupMultiplier
    {
      get { return Data.speedupMultiplier; }
    }

    public int MinSpeedupPrice
    {
      get { return Data.minSpeedupPrice; }
    }

    public int FreeSpeedupThreshold
    {
      get { return Data.freeSpeedupThreshold; }
    }

    #endregion

    #region Progression Hint Constants

    public float ProgressionHintDelayFromSessionStart
    {
      get { return Data.progressionHintDelayFromSessionStart; }
    }

    public float ProgressionHintDelayFromLastSeen
    {
      get { return Data.progressionHintDelayFromLastSeen; }
    }

    public int ProgressionHintCountDailyMax
    {
      get { return Data.progressionHintCountDailyMax; }
    }

    #endregion

    #region TrainStation Constants
    
    public Vector3 TrainStationRoadPosition
    {
      get
      { 
        // The per-board table is indexed by the current board's id, and `GetValueOrDefault` gives
        // null for a board with no entry. The table and its `data` map are not null-checked, so
        // only a missing board entry is handled.
        var config = Data.trainStationDataPerBoard.data.GetValueOrDefault(AppBoard.Instance.BoardId);

        // With no entry for this board, the road sits at the origin.
        if (config != null)
          return config.roadPosition.Vec3;
        else 
          return Vector3.zero;
      }
    }

    public Vector3 TrainStationColliderCenter
    {
      get
      { 
        // Each train station property repeats the lookup instead of sharing it, so all of them
        // follow whichever board is current at the moment of the read.
        var config = Data.trainStationDataPerBoard.data.GetValueOrDefault(AppBoard.Instance.BoardId);

        if (config != null)
          return config.colliderCenter.Vec3;
        else 
          return Vector3.zero;
      }
    }

    public Vector3 TrainStationColliderSize
    {
      get
      { 
        var config = Data.trainStationDataPerBoard.data.GetValueOrDefault(AppBoard.Instance.BoardId);

        // A board without a configuration yields a zero-sized collider.
        if (config != null)
          return config.colliderSize.Vec3;
        else 
          return Vector3.zero;
      }
    }
		
		public int TrainStationRoadPieceDefaultIndex
		{
			get
			{
				var config = Data.trainStationDataPerBoard.data.GetValueOrDefault(AppBoard.Instance.BoardId);
        
				// Index 0 is the default when the current board has no entry.
				if (config != null)
					return config.roadPieceDefaultIndex;
				else 
					return 0;
			}
		}

		public int TrainStationSlotItemId
		{
			get { return Data.trainStationSlotItemId; }
		}


		#endregion

    public int ExpansionGroundTileItemId
    {
      get { return Data.expansionGroundTileItemId; }
    }
    
    public int AchievementExpansionCountOffset
    {
      get { return Data.achievementExpansionCountOffset; }
    }
    
    #region Notification Constants
    
		public AppReminderNotificationScheduleMessage[] ReminderNotificationSchedule
		{
			// Both notification schedule arrays come back as stored and may be null, unlike
			// `PreAuthNotificationLevelSchedule` below.
			get { return Data.appReminderNotificationSchedule; }
		}
		
		public AppNotificationScheduleMessage[] NotificationSchedules
		{
			get { return Data.notificationsSchedules; }
		}
    
    public int NotificationReminderLapsed
    {
      get { return Data.notificationReminderLapsed; }
    }
    
    public long PreAuthNotificationSurfaceElapsed
    {
      get { return Data.preAuthNotificationSurfaceElapsed; }
    }
    
    public long PreAuthNotificationSurfaceElapsedLong
    {
      get { return Data.preAuthNotificationSurfaceElapsedLong; }
    }
    
    public int PreAuthNotificationShortAttempts
    {
      get { return Data.preAuthNotificationShortAttempts; }
    }
    
    public int PreAuthNotificationMinLevel
    {
      get { return Data.preAuthNotificationMinLevel; }
    }
    
    public int[] PreAuthNotificationLevelSchedule
    {
      // A null field gives a new empty array on each call, so callers can loop without a null
      // check; writes to that array are not kept.
      get { return Data.preAuthNotificationLevelSchedule == null ? new int[0] : Data.preAuthNotificationLevelSchedule; }
    }
    
    public string NotificationHeader
    {
			// Not taken from `Data`; the localized header is looked up on each read.
			get { return AppStrings.Instance.StringForKey("LN:HEADER"); }
    }
    
    #endregion
    
    #region Orders Constants
    
    public int OrderBoardSpeedupFavorCost
    {
      get { return Data.orderBoardSpeedupFavorCost; }
    }
    
    public long OrderBoardDiscardSlotCooldown
    {
      get { return Data.orderDiscardRefreshTime; }
    }
    
    public Schedule<int, int> OrderBoardSubmitSlotCooldownPerCityHallLevelSchedule
    {
			// The cache key differs from the property name; it only has to stay unique among the
			// `GetSchedule` callers.
			get { return GetSchedule("OrderBoardSubmitSlotCooldownSchedule", Data.orderSubmitRefreshTimePerCityHallLevelSchedule); }
    }
    
    public int OrderBoardCraftStackValue
    {
      get { return Data.orderBoardCraftStackValue; }
    }
    
    public long OrderBoardMinBufferedOrdersThreshold
    {
			get { return Data.orderBoardMinBufferedOrdersThreshold; }
		}
    
    public Dictionary<int, int> OrderAmountForMasteryStarSchedule
    {
      // When the field is null, a fresh empty dictionary is returned that is not attached to
      // `Data`, so writes to it are lost. Otherwise the message's live dictionary is returned.
      get { return Data.orderAmountForMasteryStarSchedule == null ? new Dictionary<int, int>() : Data.orderAmountForMasteryStarSchedule.data; }
    }

    public OrderDifficultyStarsScheduleMessage OrderDifficultyStarsSchedule
    {
    	get { return Data.orderDifficultyStarsSchedule; }
    }
    
    public OrderDifficultySpreadScheduleMessage OrderDifficultySpreadSchedule
    {
      get { return Data.orderDifficultySpreadSchedule; }
    }
    
    public int OrderDifficultySpreadOverride
    {
      get { return Data.orderDifficultySpreadOverride; }
    }

    public AppFirstTimeUserOrdersMessage FirstTimeUserOrders
    {
      get
      { 
        // A missing message is replaced by an empty one stored back into `Data`, so later reads,
        // and any edits made to it, share that same instance until `Data` is replaced.
        if (Data.firstTimeUserOrders == null)
        {
          Data.firstTimeUserOrders = new AppFirstTimeUserOrdersMessage();
        }
        
        return Data.firstTimeUserOrders;
      }
    }
    
    public int OrderBoardRefreshMinLevel
    {
      get { return Data.orderBoardRefreshMinLevel; }
    }
    
    #endregion
    
    #region Shared Constants

    /// <summary>
    /// Backing field for `TimedOrderSetCitizenSpawnPoint`; its default zero `x` and `z` mark it as
    /// not yet computed.
    /// </summary>
    private Vector3 spawnPoint;

    public SharedConstantsMessage SharedConstants
    {
      get { return Data.SharedConstants; }
    }

    #endregion
    #region Tutorial Constants

    public int FTUETutorialId
    {
      get { return Data.ftueTutorialId; }
    }
    
    public int PermitTutorialId
    {
      get { return Data.permitTutorialId; }
    }

    public int PermitTutorialTriggerItemId
    {
      get { return Data.permitTutorialTriggerItemId; }
    }
    
    public int ExpansionTutorialTriggerExpansionId
    {
      get { return Data.expansionTutorialTriggerExpansionId; }
    }

    public int ExpansionTutorialId
    {
      get { return Data.expansionTutorialId; }
    }

    public int SpendPermitTutorialId
    {
      get { return Data.spendPermitTutorialId; }
    }

    public int SpendPermitTutorialItemId
    {
      get { return Data.spendPermitTutorialItemId; }
    }


    public int SpendPermitTutorialTriggerCityHallLevel
    {
      get { return Data.spendPermitTutorialTriggerCityHallLevel; }
    }

    public int IndustryTutorialId
    {
      get { return Data.industryTutorialId; }
    }

    public int IndustryTutorialBusinessSubcategory
    {
      get { return Data.industryTutorialBusinessSubcategory; }
    }
    
    public int SocialTradingTutorialId
    {
      get { return Data.socialTradingTutorialId; }
    }

    public int SocialTradingTutorialTriggerCityHallLevel
    {
      get { return Data.socialTradingTutorialTriggerCityHallLevel; }
    }

    public int TimedOrderTutorialId
    {
      get { return Data.timedOrderTutorialId; }
    }

    public int BridgeExpansionTutorialId
    {
      get { return Data.bridgeExpansionTutorialId; }
    }

    #endregion

    #region Revenue Constants

    public int MaxRevenueAccumulationTime
    {
      get { return Data.maxRevenueAccumulationTime; }
    }

    public int MinRevenueAccumulationTime
    {
      get { return Data.minRevenueAccumulationTime; }
    }

    public int RevenuePerTile
    {
      get { return Data.revenuePerTile; }
    }

    public int DailyRevenueBase
    {
      get { return Data.dailyRevenueBase; }
    }

    public int NumRevenueDoobersDisplay
    {
      get { return Data.numRevenueDoobersDisplay; }
    }

    public int RevenueCollectionSuppressTillCityHallLevel
    {
      get { return Data.revenueCollectionSuppressTillCityHallLevel; }
    }
    
    #endregion

    #region Revenue Doobers Constants

    public int TargetRevenueCoinsPerDoober
    {
      get { return Data.targetRevenueCoinsPerDoober; }
    }

    public int NumRevenueDooberPerBusiness
    {
      get { return Data.numRevenueDooberPerBusiness; }
    }

    public int NumRevenuePositionCap
    {
      get { return Data.numRevenuePositionCap; }
    }

    #endregion

    #region Road and ExtraGroundTile Constants

    public int RoadItemId
    {
      get { return Data.roadItemId; }
    }

    #endregion

    #region Personalized Items Constants

    public Dictionary<int, string> ItemLockedImage
    {
      get { return Data.itemLockedImage == null ? new Dictionary<int, string>() : Data.itemLockedImage.data; }
    }

    /// <summary>
    /// Picks a localized name from a per-category list, chosen deterministically from the cell id
    /// and the current user id, so the same cell shows the same name on every call. The item's own
    /// name is used when the dictionary is absent or when neither key below has an entry.
    /// </summary>
    public string PersonalizedItemName(IAppItem appItem, ulong cellId)
    {
      if (Data.personalizedItemNameDictionary != null)
      {
        // The first key tried joins category and subcategory: for Category 3 and SubCategory 7 it
        // is `"3-7"`.
        string key = string.Format("{0}-{1}", appItem.Category, appItem.SubCategory);
        StringArrayMessage names = Data.personalizedItemNameDictionary.data.GetValueOrDefault(key);
        if (names == null)
        {
          // Falls back to the category-wide list, `"3-0"` in the same example, when no
          // subcategory-specific list exists.
          key = string.Format("{0}-0", appItem.Category);
          names = Data.personalizedItemNameDictionary.data.GetValueOrDefault(key);
        }
        
        if (names != null)
        {
          // A local generator is seeded here, so Unity's global random state is left untouched.
          // The ulong cell id is truncated to int before the user id is added, and the addition
          // can wrap on overflow.
          System.Random random = new System.Random((int)cellId + UserInfo.Instance.Id);
          // The upper bound is exclusive, so the index is within 0..Length-1. An empty names
          // array makes Next return 0, and indexing it then throws.
          int index = random.Next(0, names.data.Length);
          // The chosen entry is a string key, not display text, and is resolved through
          // `AppStrings`.
          return AppStrings.Instance.StringForKey(names.data[index]);
        }
      }
      // Reached when no personalized list applies, so the item keeps its plain name.
      return appItem.Item.Name;
    }

    #endregion

    #region Citizen Constants

    public bool CitizenEnabled
    {
      get { return Data.citizenEnabled; }
    }

    public int MaxNumOfCitizens
    {
      get { return Data.maxNumOfCitizens; }
    }

    public SpawnLimitMessage[] CitizenSpawnSchedule
    {
      // A null schedule gives a new empty array, so spawn code can iterate without a check.
      get { return Data.citizenSpawnSchedule == null ? new SpawnLimitMessage[0] : Data.citizenSpawnSchedule.values; }
    }

    public Dictionary<int, string[]> CitizenArtPrefabNameDict
    {
        get
        {
            // A new dictionary is built on every read. Its values are the message's own string
            // arrays, so editing an array changes `Data`, while adding keys does not.
            Dictionary<int, string[]> ret = new Dictionary<int, string[]>();
            // A missing source yields the empty dictionary rather than null.
            if (Data.citizenArtPrefabNameDict == null)
            {
                return ret;
            }
            // The source is a dictionary, so its keys are unique and `Add` cannot meet a duplicate
            // here.
            foreach (var kvp in Data.citizenArtPrefabNameDict.data)
            {
                ret.Add(kvp.Key, kvp.Value.data);
            }
            return ret;
        }
    }

    public int RegularCitizenSpeechBubbleShortInterval
    {
      get { return Data.regularCitizenSpeechBubbleShortInterval;  }
    }

    public int RegularCitizenSpeechBubbleSpawnCount
    {
      get { return Data.regularCitizenSpeechBubbleSpawnCount; }
    }

    public int RegularCitizenSpeechBubbleMaxOnScreen
    {
      get { return Data.regularCitizenSpeechBubbleMaxOnScreen; }
    }

    public int RegularCitizenSpeechBubbleLongInterval
    {
      get { return Data.regularCitizenSpeechBubbleLongInterval; }
    }

    public int RegularCitizenSpeechBubbleLongIntervalMax
    {
      get { return Data.regularCitizenSpeechBubbleLongIntervalMax; }
    }

    public int RegularCitizenSpeechBubbleDailyMax
    {
      get { return Data.regularCitizenSpeechBubbleDailyMax; }
    }

    public int CitizenSpeechDuration
    {
      get { return Data.citizenSpeechDuration; }
    }

    public int TransientCitizenAutoCTADismissTime
    {
      get { return Data.transientCitizenAutoCTADismissTime; }
    }

    /// <summary>
    /// Both speech key lists are the message's live lists and are returned without a null guard.
    /// </summary>
    public List<string> RegularCitizenSpeechAppStringKeys
    {
      get { return Data.regularCitizenSpeechAppStringKeys; }
    }

    public List<string> TransientCitizenSpeechAppStringKeys
    {
      get { return Data.transientCitizenSpeechAppStringKeys; }
    }

    #endregion

    #region Goods Train Constants

		public int GoodsTrainAnimateOutDelaySeconds
		{
			get { return Data.goodsTrainAnimateOutDelaySeconds; }
		}

    #endregion

    public Schedule<int, int> HouseBuildMaturityPerCityHallLevelSchedule
    {
			// Another `GetSchedule` user; its cache key must not collide with the other two.
			get { return GetSchedule("HouseBuildMaturitySchedule", Data.houseBuildMaturityPerCityHallLevelSchedule); }
    }

    #region New Post beta items constants

    /// <summary>
    /// The schedule is built from the message on first call and reused afterwards. `scheduleKey` is
    /// handed straight to `GetItemsToUnlockSlotForKey`, which decides what an unknown key returns.
    /// </summary>
    public List<ItemQuantity> GetItemsToUnlockNextHousingContainerSlot(int scheduleKey)
    {
      if (_slotUnlockScheduleForHousingContainers == null)
      {
        _slotUnlockScheduleForHousingContainers = new ContainerPartsSchedule(Data.slotUnlockScheduleForContainers);
      }
      return _slotUnlockScheduleForHousingContainers.GetItemsToUnlockSlotForKey(scheduleKey);
    }

    /// <summary>
    /// Same lazy pattern as the housing method, but over the premium containers message and with
    /// its own cached field.
    /// </summary>
    public List<ItemQuantity> GetItemsToUnlockNextPremiumHousingContainerSlot(int scheduleKey)
    {
      if (_slotUnlockScheduleForPremiumHousingContainers == null)
      {
        _slotUnlockScheduleForPremiumHousingContainers = new ContainerPartsSchedule(Data.slotUnlockScheduleForPremiumContainers);
      }
      return _slotUnlockScheduleForPremiumHousingContainers.GetItemsToUnlockSlotForKey(scheduleKey);
    }

    /// <summary>
    /// Business containers have a separate message and field, so the four schedules never share
    /// state.
    /// </summary>
    public List<ItemQuantity> GetItemsToUnlockNextBusinessContainerSlot(int scheduleKey)
    {
      if (_slotUnlockScheduleForBusinessContainers == null)
      {
        _slotUnlockScheduleForBusinessContainers = new ContainerPartsSchedule(Data.slotUnlockScheduleForBusinessContainers);
      }
      return _slotUnlockScheduleForBusinessContainers.GetItemsToUnlockSlotForKey(scheduleKey);
    }

    /// <summary>
    /// Premium business containers, again cached in their own field after the first call.
    /// </summary>
    public List<ItemQuantity> GetItemsToUnlockNextPremiumBusinessContainerSlot(int scheduleKey)
    {
      if (_slotUnlockScheduleForPremiumBusinessContainers == null)
      {
        _slotUnlockScheduleForPremiumBusinessContainers = new ContainerPartsSchedule(Data.slotUnlockScheduleForPremiumBusinessContainers);
      }
      return _slotUnlockScheduleForPremiumBusinessContainers.GetItemsToUnlockSlotForKey(scheduleKey);
    }

    #endregion

    #region New Timed Order Stuff

    public int TimedOrdersetRefreshCost
    {
      get { return Data.timedOrderSetRefreshCost; }
    }

    public int TimedOrderSetRefreshCooldown
    {
      get { return Data.timedOrderSetRefreshCooldown; }
    }

    public int TimedOrderSetItemId
    {
      get { return Data.timedOrderSetItemId; }
    }

    public long TimedOrderSetCooldown
    {
      get { return Data.timedOrderSetCooldown; }
    }

    public long TimedOrderSetTimeout
    {
      get { return Data.timedOrderSetTimeout; }
    }

    public int TimedOrderSetCooldownFavorCost
    {
      get { return Data.timedOrderSetCooldownFavorCost; }
    }

    public long TimedOrderSetExpireNotificationWarningTime
    {
      get { return Data.timedOrderSetExpireNotificationWarningTime; }
    }
    
    public int TimedOrderSetRewardCurrencyId
    {
      get { return Data.timedOrderSetRewardCurrencyId; }
    }

    public UnityEngine.Vector3 TimedOrderSetCitizenSpawnPoint
    {
      get
      {
        // The point is rebuilt only while `x` and `z` are both zero, so configured values that are
        // both zero are recomputed on each read and still give the origin. Once computed, it
        // survives context updates.
        if (spawnPoint.x == 0.0f && spawnPoint.z == 0.0f)
        {
          // The `x` component takes the configured Z value and `z` the configured X value: a
          // configured X of 5 and Z of 2 give (2, 0, 5).
          spawnPoint = new UnityEngine.Vector3(Data.timedOrderSetCitizenSpawnPointZ, 0, Data.timedOrderSetCitizenSpawnPointX);
        }

        return spawnPoint;
      }
    }

    public float TimedOrderSetCitizenSpawnRadius
    {
      get { return Data.timedOrderSetCitizenSpawnRadius; }
    }

    public int TimedOrderSetCitizenAutoCTADismissTime
    {
      get { return Data.timedOrderSetCitizenAutoCTADismissTime; }
    }
    public long TimedOrderSetActiveOrderToasterTime
    {
      get { return Data.timedOrderSetActiveOrderToasterTime; }
    }
    public Dictionary<int, int> TimedOrderSetBalloonSchedule
    {
      get 
      { 
        // A missing message is replaced by an empty one stored back into `Data`. The returned
        // dictionary is therefore always the live one, and entries added to it persist.
        if (Data.timedOrderSetBalloonSchedule == null)
        {
          Data.timedOrderSetBalloonSchedule = new IntToIntDictionaryMessage();
        }
        return Data.timedOrderSetBalloonSchedule.data; 
      }
    }

    public Dictionary<int,AppTimedOrderSetBalloonDistributionsMessage> TimedOrderSetBalloonDistributionsDictionary
    {
      // Unlike the balloon schedule above, this field is not guarded, so a null message throws
      // here.
      get { return Data.timedOrderSetBalloonDistributionsDictionary.data; }
    }

    #endregion

    /// <summary>
    /// The four feature keys are returned as stored and may be null if the message does not set
    /// them.
    /// </summary>
    public string OrderBoardFeatureKey
    {
      get { return Data.orderBoardFeatureKey; }
    }

    public string TimedOrderSetFeatureKey
    {
      get { return Data.timedOrderSetFeatureKey; }
    }

    public string CraftingFeatureKey
    {
      get { return Data.craftingFeatureKey; }
    }

    public string ShopFeatureKey
    {
      get { return Data.shopFeatureKey; }
    }

    /// <summary>
    /// Read directly from `Data`, so it follows each context update without any caching.
    /// </summary>
    public bool DeselectOnApplicationPause
    {
      get { return Data.deselectOnApplicationPause; }
    }
  }
}
